/*
 * Response holding a map from int keys to lists of SplitScreenItem at tag 3, an enable flag at tag
 * 4, an event title at tag 5 and a pop-up flag at tag 6; tags 0 to 2 are not used here. WriteTo
 * and ReadFrom walk the tags in ascending order rather than the order the members are declared in,
 * and Display prints the fields in that same sequence.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetSplitScreenListRsp : JceStruct
    {
        private int _iEnableSplitScreen;

        public string sEventTitle
        {
            get => this._sEventTitle; 
            set => this._sEventTitle = value;
        }

        public int iPopUp
        {
            get => this._iPopUp; 
            set => this._iPopUp = value;
        }

        /// <summary>
        /// Empty by default so a new instance has a string for tag 5.
        /// </summary>
        private string _sEventTitle = "";

        private int _iPopUp;

        public Dictionary<int, List<SplitScreenItem>> mpItems { get; set; }

        public int iEnableSplitScreen
        {
            get => this._iEnableSplitScreen; 
            set => this._iEnableSplitScreen = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The IDictionary cast selects the dictionary overload of Write for mpItems.
            _os.Write((IDictionary)this.mpItems, 3);
            _os.Write(this.iEnableSplitScreen, 4);
            _os.Write(this.sEventTitle, 5, true);
            _os.Write(this.iPopUp, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.mpItems = (Dictionary<int, List<SplitScreenItem>>)_is.Read<Dictionary<int, List<SplitScreenItem>>>(this.mpItems, 3, false);
            this.iEnableSplitScreen = _is.Read(this.iEnableSplitScreen, 4, false);
            this.sEventTitle = _is.Read(this.sEventTitle, 5, false);
            this.iPopUp = _is.Read(this.iPopUp, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<int, List<SplitScreenItem>>(this.mpItems, "mpItems");
            d.Display(this.iEnableSplitScreen, "iEnableSplitScreen");
            d.Display(this.sEventTitle, "sEventTitle");
            d.Display(this.iPopUp, "iPopUp");
        }
    }
}
