/*
 * Response struct holding a list of CategoryInfoV2 at tag 0 and an AllFixedGameInfo at tag 1. Both
 * are nested Jce types, and neither property has an initializer, so both start null.
 */
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetAllCategoryGameV2Rsp : JceStruct
    {
        public List<CategoryInfoV2> vCategory { get; set; }
        public AllFixedGameInfo tAllInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The casts choose the overloads: the list goes through the object overload and the
            // info record through the struct overload.
            _os.Write((object)this.vCategory, 0);
            _os.Write((JceStruct)this.tAllInfo, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads are optional and return objects, which are cast back to the declared
            // types.
            this.vCategory = (List<CategoryInfoV2>)_is.Read(this.vCategory, 0, false);
            this.tAllInfo = (AllFixedGameInfo)_is.Read(this.tAllInfo, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display<CategoryInfoV2>(this.vCategory, "vCategory");
            _ceDisplayer.Display<AllFixedGameInfo>(this.tAllInfo, "tAllInfo");
        }
    }
}
