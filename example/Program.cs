/*
 * Reads every command-line path into memory, wraps the files in a provider and runs a console
 * viewer over them. The viewer subscribes to the provider's index-change event, then steps the
 * index through each image so that every assignment prints a "position/count: (width, height)"
 * line. Finally it invokes the save callback, which prints the current position.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using SolmeTix.ImageViewer.Core;

var files = args.Select(path => new ImageFileInfo { Data = File.ReadAllBytes(path), Filename = path }).ToArray();
var provider = new FilesProvider(files);
new ConsoleViewer().OpenViewer(provider, () => Console.WriteLine($"save {provider.CurrentImageIndex + 1}"));

class FilesProvider(ImageFileInfo[] files) : ISourceProvider
{
    private int currentImageIndex;
    public event Action<int>? CurrentImageIndexChanged;
    /// <summary>
    /// The accessors discard handlers, so subscribing to this event has no effect.
    /// </summary>
    public event Action<int>? UpdateImage { add { } remove { } }

    public int CurrentImageIndex
    {
        get => currentImageIndex;
        // The event is raised on every assignment, even when the value is unchanged.
        set { currentImageIndex = value; CurrentImageIndexChanged?.Invoke(value); }
    }

    public object GetPageView() => Console.Out;
    public int GetImagesCount() => files.Length;
    public byte[] GetImageData(int index) => files[index].Data ?? [];
    public byte[] GetImageThubnailData(int index) => GetImageData(index);

    // PNG: width and height, big-endian, at bytes 16 and 20.
    public (int width, int height) GetImageSize(int index)
    {
        var data = GetImageData(index);
        // Data shorter than 24 bytes reports (0, 0) instead of reading past the end.
        return data.Length < 24 ? (0, 0)
            : (BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
    }
}

class ConsoleViewer : IImageViewer
{
    public void OpenViewer(ISourceProvider provider, Action? saveImage = null)
    {
        // The cast relies on the provider returning a TextWriter, as FilesProvider does with
        // Console.Out.
        var page = (TextWriter)provider.GetPageView();
        var count = provider.GetImagesCount();
        // The handler is attached before the loop, so each assignment prints one line. Index 0
        // prints as "1/count".
        provider.CurrentImageIndexChanged += index => page.WriteLine($"{index + 1}/{count}: {provider.GetImageSize(index)}");
        for (var index = 0; index < count; index++)
            provider.CurrentImageIndex = index;
        // With no files the loop never runs and the index stays 0, so the callback still prints
        // "save 1".
        saveImage?.Invoke();
    }
}
