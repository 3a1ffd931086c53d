/*
 * Sends a list of custom buttons. Each ExtraDiyButtonsItem holds an id, a name, an icon, a
 * visibility flag and a weight under Jce tags 0 to 4. ExtraDiyButtonsUpdate holds the list at tag
 * 0, and encoding it writes each item through that item's own WriteTo. Both classes put WriteTo
 * before ReadFrom in the source, but only the tags decide the layout.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class ExtraDiyButtonsItem : JceStruct
    {
        public int id { get; set; }

        public string sName { get; set; } = "";

        public string sIcon { get; set; } = "";

        public bool bShow { get; set; }

        public int weight { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0);

            _os.Write(sName, 1, false);

            _os.Write(sIcon, 2, false);

            _os.Write(bShow, 3);

            _os.Write(weight, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);

            sName = _is.Read(sName, 1, false);

            sIcon = _is.Read(sIcon, 2, false);

            bShow = _is.Read(bShow, 3, false);

            weight = _is.Read(weight, 4, false);
        }
    }

    public class ExtraDiyButtonsUpdate : JceStruct
    {
        public List<ExtraDiyButtonsItem> vButtonList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vButtonList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each decoded element is rebuilt by ExtraDiyButtonsItem.ReadFrom, so a tag change in
            // the item class changes how this list decodes.
            vButtonList = (List<ExtraDiyButtonsItem>)_is.Read(vButtonList, 0, false);
        }
    }
}
