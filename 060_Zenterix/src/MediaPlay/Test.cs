/*
 * Reads debug overrides from the DebugOption section of an INI file at a fixed path through the
 * Win32 profile functions, returning an empty string or 0 when the key is missing or the call
 * throws.
 */
using System;
using System.Text;

namespace Zenterix.MediaPlay
{
    public static class Test
    {
        public static string GetDebugString(string optionName)
        {
            try
            {
                // A value longer than the 2048-character buffer comes back truncated.
                StringBuilder builder = new StringBuilder(2048);
                Win32.GetPrivateProfileString("DebugOption", optionName, "", builder, 2048, "C:\\huyatest1111.test");
                return builder.ToString();
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("MediaPlay", String.Format("exception=>{0}", ex));
            }
            return "";
        }

        public static uint GetDebugValue(string optionName)
        {
            try
            {
                return Win32.GetPrivateProfileInt("DebugOption", optionName, 0, "C:\\huyatest1111.test");
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("MediaPlay", String.Format("exception=>{0}", ex));
            }
            return 0;
        }
    }
}
