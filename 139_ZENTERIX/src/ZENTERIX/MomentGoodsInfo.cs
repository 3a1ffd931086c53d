using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Wrapper around a single list of goods details carried on tag 0.
    /// </summary>
    public sealed class MomentGoodsInfo : JceStruct{
        public MomentGoodsInfo(){
        }
        public List<GoodsDetail> vDetail { get; set;}
        public override void WriteTo(JceOutputStream _os){
            _os.Write(vDetail, 0);
        }
        /// <summary>
        /// A missing tag 0 leaves vDetail as it was, null for a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is){
            vDetail = (List<GoodsDetail>)_is.Read(vDetail, 0, false);
        }
        public override void Display(StringBuilder _os, int _level){
            new JceDisplayer(_os, _level).Display(vDetail, "vDetail");
        }
    }
}
