/*
 * Holds a width, a height and a byte array of alpha values per point. A new instance has zero size
 * and an empty array rather than null.
 */
using System;
using System.Windows;
using VelreNex.Applet;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    internal class ImageAlphaData
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public byte[] PointAlphaData { get; set; }

        public ImageAlphaData()
        {
            Width = 0;
            Height = 0;
            PointAlphaData = Array.Empty<byte>();
        }
    }
}
