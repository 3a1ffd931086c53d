/*
 * Describes where the video player sits and how it is shown, as seven Jce fields with tags 0 to 6
 * in declaration order. The three ad message structs embed it as their tag 2.
 */
using System;
using Wup.Jce;
using ZENTERIX;

namespace VelreNex.TeldaTix
{
    public class VideoPosition : JceStruct
    {

		/// <summary>
		/// These are public fields, not properties. Each one stays at zero or false when its tag is
		/// missing.
		/// </summary>
		public Int32 iLeft;

		public Int32 iTop;

		public Int32 iVideoWidth;

		public Int32 iVideoHeight;

		public bool bVideoPlayerVisible;

		public Int32 iWndMode;

		/// <summary>
		/// A double written as tag 6; the other fields are 32-bit integers or a bool.
		/// </summary>
		public double dpiScale;
		public override void ReadFrom(JceInputStream _is)
		{
			iLeft = _is.Read(iLeft, 0, false);
			iTop = _is.Read(iTop, 1, false);
			iVideoWidth = _is.Read(iVideoWidth, 2, false);
			iVideoHeight = _is.Read(iVideoHeight, 3, false);
			bVideoPlayerVisible = _is.Read(bVideoPlayerVisible, 4, false);
			iWndMode = _is.Read(iWndMode, 5, false);
			dpiScale = _is.Read(dpiScale, 6, false);
		}
		
		public override void WriteTo(JceOutputStream _os)
		{
			
			_os.Write(iLeft, 0);
			
			_os.Write(iTop, 1);
			
			_os.Write(iVideoWidth, 2);
			
			_os.Write(iVideoHeight, 3);
			
			_os.Write(bVideoPlayerVisible, 4);
			
			_os.Write(iWndMode, 5);
			
			_os.Write(dpiScale, 6);
		}
    }
}
