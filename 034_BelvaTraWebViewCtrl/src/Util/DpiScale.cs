/*
 * Reports horizontal screen DPI as a multiple of 96, computed once and cached statically; for
 * example, 144 DPI gives 1.5.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace BelvaTra.WebViewCtrl.Util
{
    public class DpiScale
    {
        
        static double _dpiVal = 0;
        public static double GetDpiScale()
        {
          
            try
            {
                // Zero means not computed yet.
                if (Math.Abs(_dpiVal) > 0.001)
                {
                    return _dpiVal;
                }
                Graphics graphics1 = Graphics.FromHwnd(IntPtr.Zero);
                _dpiVal = graphics1.DpiX / 96f;
                return _dpiVal;
            }
            catch
            {

            }
            // A failure returns 1 without caching, so the next call retries.
            return 1;
        }
    }
}
