/*
 * Defines a tagged Jce message with an extension uuid, an owner window handle and two argument
 * strings. The handle is sent as a 32-bit int at tag 1, and ReadFrom rebuilds the IntPtr from it.
 * Unlike the other tags, ReadFrom reads that one as required.
 */
using System; 
using Wup.Jce;
namespace VelreNex.Applet { 
	public class OpenApplet : Wup.Jce.JceStruct { 
		public string extUuid {
			get;
			set;
		} = "";
		public IntPtr ownerWindow {
            get;
            set;
        }
		public string arguments {
			get;
			set;
		} = "";
		public string activatedParam {
			get;
			set;
		} = "";

		public override void WriteTo(Wup.Jce.JceOutputStream _os){ 
			_os.Write(extUuid, 0); 
			_os.Write(ownerWindow.ToInt32(), 1); 
			_os.Write(arguments, 2); 
			_os.Write(activatedParam, 3); 
			
		}	
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			extUuid = _is.Read(extUuid, 0, false);
			int d = 0;
			ownerWindow = new IntPtr(_is.Read(d, 1, true));
			arguments = _is.Read(arguments, 2, false);
			activatedParam = _is.Read(activatedParam, 3, false);
		}
	}
}
