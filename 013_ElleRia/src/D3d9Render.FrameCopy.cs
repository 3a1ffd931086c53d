using System;
using System.Runtime.InteropServices;
using SharpDX.Direct3D9;

namespace ElleRia
{
    internal partial class D3d9Render
    {
        /// <summary>
        /// A packed I420 frame (Y, then U, then V) into the YV12 input surface, whose chroma planes
        /// come V first, each at half the luma pitch.
        /// </summary>
        private void I420ToTex(byte[] data, int width, int height)
        {
            var rect = inputSurface.LockRectangle(LockFlags.None);
            try
            {
                int cw = width / 2, ch = height / 2;
                int ySize = width * height, cSize = cw * ch;
                var vDst = rect.DataPointer + rect.Pitch * height;
                var uDst = vDst + rect.Pitch / 2 * ch;
                CopyPlane(data, 0, width, height, rect.DataPointer, rect.Pitch);
                CopyPlane(data, ySize + cSize, cw, ch, vDst, rect.Pitch / 2);
                CopyPlane(data, ySize, cw, ch, uDst, rect.Pitch / 2);
            }
            finally
            {
                inputSurface.UnlockRectangle();
            }
        }

        /// <summary>
        /// A packed NV12 frame: the luma plane, then the interleaved UV plane of half the rows.
        /// </summary>
        private void NV12ToTex(byte[] data, int width, int height)
        {
            var rect = inputSurface.LockRectangle(LockFlags.None);
            try
            {
                CopyPlane(data, 0, width, height, rect.DataPointer, rect.Pitch);
                CopyPlane(data, width * height, width, height / 2, rect.DataPointer + rect.Pitch * height, rect.Pitch);
            }
            finally
            {
                inputSurface.UnlockRectangle();
            }
        }

        private void RGBToTex(byte[] data, int width, int height)
        {
            var rect = inputSurface.LockRectangle(LockFlags.None);
            try
            {
                CopyPlane(data, 0, width * 4, height, rect.DataPointer, rect.Pitch);
            }
            finally
            {
                inputSurface.UnlockRectangle();
            }
        }

        private static void CopyPlane(byte[] src, int offset, int rowBytes, int rows, IntPtr dst, int pitch)
        {
            for (int r = 0; r < rows; r++)
            {
                Marshal.Copy(src, offset + r * rowBytes, dst + r * pitch, rowBytes);
            }
        }
    }
}
