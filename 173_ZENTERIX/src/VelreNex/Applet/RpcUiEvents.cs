/*
 * Defines tagged Jce payloads for mouse button, wheel, key and key-press events. Every field in
 * every struct here is read with the required flag set.
 */
using Wup.Jce;
namespace VelreNex.Applet { 
	/// <summary>
	/// iMessage and iFlags are unsigned, and the tags run iMessage 0, X 1, Y 2, iFlags 3.
	/// </summary>
	public class RpcMouseEventArgs : Wup.Jce.JceStruct { 
		public uint iMessage {
			get;
			set;
		}
		public int X {
			get;
			set;
		}
		public int Y {
			get;
			set;
		}
		public uint iFlags {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iMessage = _is.Read(iMessage, 0, true);
			X = _is.Read(X, 1, true);
			Y = _is.Read(Y, 2, true);
			iFlags = _is.Read(iFlags, 3, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(iMessage, 0);
			_os.Write(X, 1);
			_os.Write(Y, 2);
			_os.Write(iFlags, 3);
		}
 



	}

	
	/// <summary>
	/// The tag layout differs from RpcMouseEventArgs: X and Y start at tag 0 and iDelta takes tag
	/// 2. The two structs therefore cannot be read in place of each other.
	/// </summary>
	public class RpcMouseWheelEventArgs : Wup.Jce.JceStruct { 
		public int X {
			get;
			set;
		}
		public int Y {
			get;
			set;
		}
		public int iDelta {
			get;
			set;
		}
		public uint iFlags {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			X = _is.Read(X, 0, true);
			Y = _is.Read(Y, 1, true);
			iDelta = _is.Read(iDelta, 2, true);
			iFlags = _is.Read(iFlags, 3, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(X, 0);
			_os.Write(Y, 1);
			_os.Write(iDelta, 2);
			_os.Write(iFlags, 3);
		}
 



	}

	
	/// <summary>
	/// Carries the virtual key as an int at tag 0, the unsigned iFlags at tag 1 and bSystemKey at
	/// tag 2.
	/// </summary>
	public class RpcKeyEventArgs : Wup.Jce.JceStruct { 
		public int iVirtualKey {
			get;
			set;
		}
		public uint iFlags {
			get;
			set;
		}
		public bool bSystemKey {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iVirtualKey = _is.Read(iVirtualKey, 0, true);
			iFlags = _is.Read(iFlags, 1, true);
			bSystemKey = _is.Read(bSystemKey, 2, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(iVirtualKey, 0);
			_os.Write(iFlags, 1);
			_os.Write(bSystemKey, 2);
		}
 



	}

	
	/// <summary>
	/// Uses the same tags as RpcKeyEventArgs, but tag 0 holds a string, sCode, instead of an int.
	/// sCode has no initializer, so it starts null.
	/// </summary>
	public class KeyPressEventArgs : Wup.Jce.JceStruct { 
		public string sCode {
			get;
			set;
		}
		public uint iFlags {
			get;
			set;
		}
		public bool bSystemKey {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			sCode = _is.Read(sCode, 0, true);
			iFlags = _is.Read(iFlags, 1, true);
			bSystemKey = _is.Read(bSystemKey, 2, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(sCode, 0);
			_os.Write(iFlags, 1);
			_os.Write(bSystemKey, 2);
		}
	}

}
