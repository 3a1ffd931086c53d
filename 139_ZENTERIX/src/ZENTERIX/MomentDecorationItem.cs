using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Decoration entry of a moment: a type number plus a raw byte payload in vData, which is null
    /// until set or read.
    /// </summary>
    public sealed class MomentDecorationItem : JceStruct{
        public MomentDecorationItem(){
        }
        private int _iType;
        public int iType {
            get{
                return _iType;
            } set{
                _iType = value;
            }
        }
        public List<byte> vData { get; set;}
        public override void WriteTo(JceOutputStream _os){
            _os.Write(iType, 0);
            _os.Write(vData, 1);
        }
        /// <summary>
        /// If tag 1 is missing, vData keeps its previous value, which is null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is){
            iType = _is.Read(iType, 0, false);
            vData = (List<byte>)_is.Read(vData, 1, false);
        }
        public override void Display(StringBuilder _os, int _level){
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(vData, "vData");
        }
    }
}
