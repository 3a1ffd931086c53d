/*
 * Describes a bottom-bar item as a JCE struct: an id, type and title at tags 0 to 2, a nested
 * BottomBarIcon at tag 3, a nested BottomBarAction at tag 4 and a byte list at tag 5. WriteTo
 * encodes the two nested structs with their own WriteTo, ReadFrom decodes them back, and Display
 * prints them at a deeper level.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    public sealed class BottomBarItem : JceStruct
    {
        public long lId { get { return _lId; } set { _lId = value; } }
        private long _lId = 0L;

        public int iType { get { return _iType; } set { _iType = value; } }
        private int _iType = 0;

        public string sTitle { get { return _sTitle; } set { _sTitle = value; } }
        private string _sTitle = "";

        /// <summary>
        /// The icon and action structs have no initializer, so they are null on a new instance and
        /// are set only by assignment or ReadFrom.
        /// </summary>
        public BottomBarIcon tIcon { get; set; }

        public BottomBarAction tAction { get; set; }

        /// <summary>
        /// A raw byte list at tag 5, null until set. Unlike the other collections in these files,
        /// WriteTo passes it without a cast, so the overload is chosen by its List&lt;byte&gt;
        /// type.
        /// </summary>
        public List<byte> vData { get; set;}

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lId, 0);
            _os.Write(this.iType, 1);
            _os.Write(this.sTitle, 2, true);
            _os.Write((JceStruct)this.tIcon, 3);
            _os.Write((JceStruct)this.tAction, 4);
            _os.Write(this.vData, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lId = _is.Read(this.lId, 0, false);
            this.iType = _is.Read(this.iType, 1, false);
            this.sTitle = _is.Read(this.sTitle, 2, false);
            this.tIcon = (BottomBarIcon)_is.Read(this.tIcon, 3, false);
            this.tAction = (BottomBarAction)_is.Read(this.tAction, 4, false);
            this.vData = (List<byte>)_is.Read(this.vData, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display(this.lId, "lId");
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display<BottomBarIcon>(this.tIcon, "tIcon");
            _ds.Display<BottomBarAction>(this.tAction, "tAction");
            _ds.Display<byte>(this.vData, "vData");
        }
    }
}
