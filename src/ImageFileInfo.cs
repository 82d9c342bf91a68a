/*
 * Pairs image bytes with a file name; either may be null.
 */
namespace SolmeTix.ImageViewer.Core
{
    public class ImageFileInfo
    {
        public byte[]? Data { get; set; }
        public string? Filename { get; set; }
    }
}
