/*
 * Defines what a viewer reads from an image source: a page view, the image count, per-index image
 * bytes, thumbnails and sizes, and events for index changes and image updates.
 */
using System;

namespace SolmeTix.ImageViewer.Core
{
    public interface ISourceProvider
    {
        object GetPageView();

        int GetImagesCount();

        event Action<int>? CurrentImageIndexChanged;

        int CurrentImageIndex { get; set; }

        byte[] GetImageData(int index);

        byte[] GetImageThubnailData(int index);

        (int width, int height) GetImageSize(int index);

        event Action<int>? UpdateImage;
    }
}
