/*
 * Models an emulator card as a Jce struct that nests other structs: a list of CornerMark at tag 3
 * and an EmulatorCardButton at tag 4. Title, description, cover, action and game id sit alongside
 * them. Because the nested types are written and read as part of the card, changing their tags
 * changes the card's wire form too.
 */
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class EmulatorCard : JceStruct
    {
        private string _sTitle = "";
        private string _sDesc = "";
        private string _sCover = "";
        private string _sAction = "";
        private long _lGameId = 0;

        public string sTitle { get => _sTitle; set => _sTitle = value; }
        public string sDesc { get => _sDesc; set => _sDesc = value; }
        public string sCover { get => _sCover; set => _sCover = value; }
        /// <summary>
        /// Null until assigned or read, as is tButton; only the string and long members have
        /// defaults.
        /// </summary>
        public List<CornerMark> vCornerMark { get; set; }
        public EmulatorCardButton tButton { get; set; }
        public string sAction { get => _sAction; set => _sAction = value; }
        public long lGameId { get => _lGameId; set => _lGameId = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTitle, 0, true);
            _os.Write(this.sDesc, 1, true);
            _os.Write(this.sCover, 2, true);
            // Casting to object sends the list through the general Write overload rather than a
            // typed one.
            _os.Write((object)this.vCornerMark, 3);
            // Casting to JceStruct selects the struct overload, which nests the button's own
            // fields under tag 4.
            _os.Write((JceStruct)this.tButton, 4);
            _os.Write(this.sAction, 5, true);
            _os.Write(this.lGameId, 6);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sTitle = _is.Read(this.sTitle, 0, false);
            this.sDesc = _is.Read(this.sDesc, 1, false);
            this.sCover = _is.Read(this.sCover, 2, false);
            // Passes the current list in, as with the other fields, and casts the object result
            // back to a list of CornerMark.
            this.vCornerMark = (List<CornerMark>)_is.Read(this.vCornerMark, 3, false);
            this.tButton = (EmulatorCardButton)_is.Read(this.tButton, 4, false);
            this.sAction = _is.Read(this.sAction, 5, false);
            this.lGameId = _is.Read(this.lGameId, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.sTitle, "sTitle");
            _ceDisplayer.Display(this.sDesc, "sDesc");
            _ceDisplayer.Display(this.sCover, "sCover");
            _ceDisplayer.Display<CornerMark>(this.vCornerMark, "vCornerMark");
            _ceDisplayer.Display<EmulatorCardButton>(this.tButton, "tButton");
            _ceDisplayer.Display(this.sAction, "sAction");
            _ceDisplayer.Display(this.lGameId, "lGameId");
        }
    }
}
