/*
 * Defines a tagged Jce envelope with a guid, an internal id, an int message type and a raw byte
 * payload at tag 3. ReadFrom casts the generic read back to List<byte>. The properties have no
 * initializers, so sGuid and vData start null.
 */
using System.Collections.Generic; 
using Wup.Jce;
namespace VelreNex.Applet { 
	public class RpcControlMsg : Wup.Jce.JceStruct { 
		public string sGuid {
			get;
			set;
		}
		public long lInternalId {
			get;
			set;
		}
		public int iMsgType {
			get;
			set;
		}
		public List<byte> vData {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			sGuid = _is.Read(sGuid, 0, false);
			lInternalId = _is.Read(lInternalId, 1, false);
			iMsgType = _is.Read(iMsgType, 2, false);
			vData = (List<byte>)_is.Read<List<byte>>(vData, 3, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(sGuid, 0);
			_os.Write(lInternalId, 1);
			_os.Write(iMsgType, 2);
			_os.Write(vData, 3);
		}
 



	}
}
