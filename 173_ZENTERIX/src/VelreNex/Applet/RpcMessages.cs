/*
 * Defines tagged Jce argument structs for creating and destroying a control and a shared memory
 * mapping, for resizing, and for cursor changes. Each struct pairs ReadFrom with WriteTo over the
 * same tags, and some reads pass the required flag.
 */
using Wup.Jce;
namespace VelreNex.Applet { 
	/// <summary>
	/// iType starts at 1, not 0, so an unset instance or a message without tag 0 carries 1. The
	/// other fields fall back to 0, an empty string or false.
	/// </summary>
	public class CreateControlArgs : Wup.Jce.JceStruct { 
		public int iType {
			get;
			set;
		} = 1;
		public int iLayer {
			get;
			set;
		}
		public int iLevel {
			get;
			set;
		}
		public string innerGuid {
			get;
			set;
		} = "";
		public bool isCefSharp {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iType = _is.Read(iType, 0, false);
			iLayer = _is.Read(iLayer, 1, false);
			iLevel = _is.Read(iLevel, 2, false);
			innerGuid = _is.Read(innerGuid, 3, false);
			isCefSharp = _is.Read(isCefSharp, 4, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){ 
			_os.Write(iType, 0); 
			_os.Write(iLayer, 1); 
			_os.Write(iLevel, 2); 
			_os.Write(innerGuid, 3); 
			_os.Write(isCefSharp, 4); 
			
		}
 



	}

	
	public class DestoryControlArgs : Wup.Jce.JceStruct { 
		public int iDestoryCode {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iDestoryCode = _is.Read(iDestoryCode, 0, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(iDestoryCode, 0);
		}
 



	}

	
	/// <summary>
	/// sMmfGuid at tag 0 is read as optional, but bUseNewMmfShare at tag 1 is read with the
	/// required flag set.
	/// </summary>
	public class CreateMMFArgs : Wup.Jce.JceStruct { 
		public string sMmfGuid {
			get;
			set;
		} = "";
		public bool bUseNewMmfShare {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			sMmfGuid = _is.Read(sMmfGuid, 0, false);
			bUseNewMmfShare = _is.Read(bUseNewMmfShare, 1, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){ 
			_os.Write(sMmfGuid, 0); 
			_os.Write(bUseNewMmfShare, 1); 
			
		}
 



	}

	
	/// <summary>
	/// Has the same layout as DestoryControlArgs, a single int at tag 0, but is kept as its own
	/// type.
	/// </summary>
	public class DestoryMMFArgs : Wup.Jce.JceStruct { 
		public int iDestoryCode {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iDestoryCode = _is.Read(iDestoryCode, 0, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(iDestoryCode, 0);
		}
 



	}

	
	/// <summary>
	/// Width and height at tags 0 and 1 are both read with the required flag set.
	/// </summary>
	public class ResizeEventArgs : Wup.Jce.JceStruct { 
		public int iWidth {
			get;
			set;
		}
		public int iHeight {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iWidth = _is.Read(iWidth, 0, true);
			iHeight = _is.Read(iHeight, 1, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(iWidth, 0);
			_os.Write(iHeight, 1);
		}
 



	}

	
	/// <summary>
	/// iCursorType is a public field rather than a property, and it is read and written at tag 0.
	/// </summary>
	public class CursorChangedArgs : Wup.Jce.JceStruct { 
		public int iCursorType;
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iCursorType = _is.Read(iCursorType, 0, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(iCursorType, 0);
		}
	}
}
