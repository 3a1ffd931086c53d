using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Original picture size in two ints. Both start at 0, and 0 remains when a tag is missing on
    /// read.
    /// </summary>
    public sealed class MomentOriginalPicMetaData : JceStruct{
        public MomentOriginalPicMetaData(){
        }
        private int _iWidth;
        private int _iHeight;
        public int iWidth {
            get{
                return _iWidth;
            } set{
                _iWidth = value;
            }
        }
        public int iHeight {
            get{
                return _iHeight;
            } set{
                _iHeight = value;
            }
        }
        /// <summary>
        /// Width goes on tag 0 and height on tag 1. Swapping them would silently transpose the
        /// sizes, for example 1080x1920 becoming 1920x1080.
        /// </summary>
        public override void WriteTo(JceOutputStream _os){
            _os.Write(iWidth, 0);
            _os.Write(iHeight, 1);
        }
        public override void ReadFrom(JceInputStream _is){
            iWidth = _is.Read(iWidth, 0, false);
            iHeight = _is.Read(iHeight, 1, false);
        }
        public override void Display(StringBuilder _os, int _level){
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iWidth, "iWidth");
            _ds.Display(iHeight, "iHeight");
        }
    }
}
