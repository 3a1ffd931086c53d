/*
 * Defines a tagged Jce message with a single string, sType, at tag 0, which is read as optional.
 */
using Wup.Jce;
namespace VelreNex.Applet { 
	public class PipeReady : Wup.Jce.JceStruct { 
		public string sType {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			sType = _is.Read(sType, 0, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(sType, 0);
		}
 



	}
}
