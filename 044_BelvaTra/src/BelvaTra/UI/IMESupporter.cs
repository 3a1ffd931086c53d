using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace BelvaTra.UI
{
    internal static class ImeNative
    {
        public const int CFS_POINT = 0x0002;

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COMPOSITIONFORM
        {
            public int dwStyle;
            public POINT ptCurrentPos;
            public RECT rcArea;
        }

        [DllImport("imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hWnd);

        [DllImport("imm32.dll")]
        public static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

        [DllImport("imm32.dll")]
        public static extern bool ImmSetCompositionWindow(IntPtr hIMC, ref COMPOSITIONFORM lpCompForm);
    }

    /// <summary>
    /// Puts the IME composition window of the owner's window at the owner, for controls that draw
    /// their own text input (off-screen browsers).
    /// </summary>
    public class IMESupporter<T> where T : FrameworkElement
    {
        private readonly T _owner;

        public IMESupporter(T owner)
        {
            _owner = owner;
        }

        public void SetCompositionWindow()
        {
            var source = PresentationSource.FromVisual(_owner) as HwndSource;
            if (source == null)
            {
                return;
            }
            IntPtr hIMC = ImeNative.ImmGetContext(source.Handle);
            if (hIMC == IntPtr.Zero)
            {
                return;
            }
            try
            {
                Point pos = _owner.TransformToAncestor(source.RootVisual).Transform(new Point(0, _owner.ActualHeight));
                pos = source.CompositionTarget.TransformToDevice.Transform(pos);
                var form = new ImeNative.COMPOSITIONFORM
                {
                    dwStyle = ImeNative.CFS_POINT,
                    ptCurrentPos = new ImeNative.POINT { x = (int)pos.X, y = (int)pos.Y },
                };
                ImeNative.ImmSetCompositionWindow(hIMC, ref form);
            }
            finally
            {
                ImeNative.ImmReleaseContext(source.Handle, hIMC);
            }
        }
    }
}
