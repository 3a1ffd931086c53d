/*
 * Describes an ad slot: integer id, show type and seq, a list of AdInfo, a string rid and string
 * extras, carried at tags 0 to 5. Reading and writing share one tag layout, and every tag is
 * optional on read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SlotAd : JceStruct
    {
        private int _id = 0;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _showType = 0;
        public int showType
        {
            get { return _showType; }
            set { _showType = value; }
        }

        /// <summary>
        /// ads is null on a new instance and stays null if tag 2 is absent when reading.
        /// </summary>
        public List<AdInfo> ads { get; set; } = null;

        private int _seq = 0;
        public int seq
        {
            get { return _seq; }
            set { _seq = value; }
        }

        private string _rid = "";
        public string rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

        public Dictionary<string, string> extra { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0);
            _os.Write(showType, 1);
            _os.Write((object)ads, 2);
            _os.Write(seq, 3);
            _os.Write(rid, 4, true);
            _os.Write((System.Collections.IDictionary)extra, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            showType = _is.Read(showType, 1, false);
            ads = _is.Read<List<AdInfo>>(ads, 2, false);
            seq = _is.Read(seq, 3, false);
            // rid defaults to an empty string, and ReadFrom keeps that value when tag 4 is absent.
            rid = _is.Read(rid, 4, false);
            extra = _is.Read<Dictionary<string, string>>(extra, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            // Display prints the fields in tag order with each field's name, which makes it easier
            // to match the printed output to the wire tags.
            d.Display(id, "id");
            d.Display(showType, "showType");
            d.Display<AdInfo>(ads, "ads");
            d.Display(seq, "seq");
            d.Display(rid, "rid");
            d.Display<string, string>(extra, "extra");
        }
    }
}
