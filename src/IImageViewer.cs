/*
 * Declares a viewer that opens on an image source, with an optional save callback.
 */
using System;

namespace SolmeTix.ImageViewer.Core
{
    public interface IImageViewer
    {
        void OpenViewer(ISourceProvider provider, Action? saveImage = null);
    }
}
