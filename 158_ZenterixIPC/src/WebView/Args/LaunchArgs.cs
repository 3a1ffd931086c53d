/*
 * Jce-serializable launch parameters for a web view window: target URL, parent window handle,
 * size, pipe name, user agent and inspector path.
 */
using System;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class LaunchArgs : JceStruct
    {
        public string Url { get; set; }

        public IntPtr ParentWindow { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public string PipeName { get; set; }

        public string UserAgent { get; set; }

        public string InspectorPath { get; set; }

        /// <summary>
        /// Only the parent handle is checked; an empty URL or a zero size still counts as valid.
        /// </summary>
        public bool IsValid => ParentWindow != IntPtr.Zero;

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(PipeName, 0, false);
            outputStream.Write(Url, 1, false);
            // The handle travels as a 32-bit int; IntPtr.ToInt32 throws OverflowException when a
            // 64-bit handle value does not fit.
            outputStream.Write(ParentWindow.ToInt32(), 2);
            outputStream.Write(Width, 3);
            outputStream.Write(Height, 4);
            outputStream.Write(UserAgent, 5, false);
            outputStream.Write(InspectorPath, 6, false);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            PipeName = inputStream.Read(PipeName, 0, false);
            Url = inputStream.Read(Url, 1, false);
            // p is only a type template that selects the int overload of Read; tags 2, 3 and 4 are
            // required, the others optional.
            var p = 0;
            ParentWindow = new IntPtr(inputStream.Read(p, 2, true));
            Width = inputStream.Read(Width, 3, true);
            Height = inputStream.Read(Height, 4, true);
            UserAgent = inputStream.Read(UserAgent, 5, false);
            InspectorPath = inputStream.Read(InspectorPath, 6, false);
        }

        public override string ToString()
        {
            return $"pipe={PipeName}, parent={ParentWindow.ToInt32()}, size=[{Width}, {Height}], url={Url}";
        }
    }
}
