/*
 * Response message whose only field is a map from int keys to CategoryStructInfo values, sent as
 * Jce tag 0. ReadFrom decodes that map and casts it back to the dictionary type.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class getCategoryInfoRsp : JceStruct
    {
        public Dictionary<int, CategoryStructInfo> mCategoryInfo 
        { 
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mCategoryInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            mCategoryInfo = (Dictionary<int, CategoryStructInfo>)_is.Read(mCategoryInfo, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mCategoryInfo, "mCategoryInfo");
        }
    }
}
