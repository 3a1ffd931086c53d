using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.GameService.GameService.Helpers;

/// <summary>
/// Draws a game's icon for its desktop shortcut (scaled, optionally watermarked, with rounded
/// corners) and saves it as an .ico holding one PNG image.
/// </summary>
internal class IcoBuilder
{
    private readonly BitmapSource _image;
    private readonly int _width;
    private readonly int _height;
    private BitmapSource _waterMark;
    private int _waterMarkWidth;
    private int _waterMarkHeight;
    private double _radius;

    public static Stream CreatePngImageStream(BitmapSource source)
    {
        var encoder = new PngBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(source));
        var stream = new MemoryStream();
        encoder.Save(stream);
        stream.Position = 0;
        return stream;
    }

    public IcoBuilder(Stream pngStream, int width, int height)
    {
        _image = BitmapFrame.Create(pngStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        _width = width;
        _height = height;
    }

    /// <summary>
    /// The mark is drawn at the bottom right corner in the given size.
    /// </summary>
    public IcoBuilder WithWaterMark(string path, int width, int height)
    {
        _waterMark = new BitmapImage(new Uri(path, UriKind.Absolute));
        _waterMarkWidth = width;
        _waterMarkHeight = height;
        return this;
    }

    public IcoBuilder WithRounded(double radius)
    {
        _radius = radius;
        return this;
    }

    public void Build(string savePath)
    {
        var visual = new DrawingVisual();
        using (var dc = visual.RenderOpen())
        {
            if (_radius > 0)
            {
                dc.PushClip(new RectangleGeometry(new Rect(0, 0, _width, _height), _radius, _radius));
            }
            dc.DrawImage(_image, new Rect(0, 0, _width, _height));
            if (_waterMark != null)
            {
                dc.DrawImage(_waterMark, new Rect(_width - _waterMarkWidth, _height - _waterMarkHeight, _waterMarkWidth, _waterMarkHeight));
            }
            if (_radius > 0)
            {
                dc.Pop();
            }
        }
        var bitmap = new RenderTargetBitmap(_width, _height, 96, 96, PixelFormats.Pbgra32);
        bitmap.Render(visual);

        byte[] png;
        using (var pngStream = CreatePngImageStream(bitmap))
        {
            png = ((MemoryStream)pngStream).ToArray();
        }

        using var file = new FileStream(savePath, FileMode.Create, FileAccess.Write);
        using var writer = new BinaryWriter(file);
        // ICONDIR: reserved, type 1 (icon), one image.
        writer.Write((short)0);
        writer.Write((short)1);
        writer.Write((short)1);
        // ICONDIRENTRY: a size of 256 or more is written as 0; the PNG holds the real size.
        writer.Write((byte)(_width >= 256 ? 0 : _width));
        writer.Write((byte)(_height >= 256 ? 0 : _height));
        writer.Write((byte)0);
        writer.Write((byte)0);
        writer.Write((short)1);
        writer.Write((short)32);
        writer.Write(png.Length);
        writer.Write(6 + 16);
        writer.Write(png);
    }
}
