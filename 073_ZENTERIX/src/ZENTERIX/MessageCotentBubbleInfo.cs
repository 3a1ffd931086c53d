/*
 * Serializes a message bubble record through the Jce stream types: a 64-bit id, five int values, a
 * string-to-string map and a string, each bound to a fixed tag from 0 to 7. WriteTo and ReadFrom
 * give every field the same tag, so both sides use one layout. Display prints the same fields as
 * named text.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MessageCotentBubbleInfo : JceStruct
    {
        public MessageCotentBubbleInfo()
        {
        }

        private long _lBubbleId = 0;
        private int _iFlag = 0;
        private int _iGameFlag = 0;
        private int _iTerminalFlag = 0;
        private int _iColor = 0;
        private int _iDarkColor = 0;

        public long lBubbleId { get { return _lBubbleId; } set { _lBubbleId = value; } }
        public int iFlag { get { return _iFlag; } set { _iFlag = value; } }
        public int iGameFlag { get { return _iGameFlag; } set { _iGameFlag = value; } }
        public int iTerminalFlag { get { return _iTerminalFlag; } set { _iTerminalFlag = value; } }
        public int iColor { get { return _iColor; } set { _iColor = value; } }
        public int iDarkColor { get { return _iDarkColor; } set { _iDarkColor = value; } }


        /// <summary>
        /// Unlike the other fields this map has no initializer, so it stays null until assigned or
        /// read; WriteTo passes it as it stands to tag 6.
        /// </summary>
        private Dictionary<string,string> _mExpand;
        public Dictionary<string, string> mExpand { get { return _mExpand; } set { _mExpand = value; } }
        
        private string _sBubbleZip = "";
        public string sBubbleZip { get { return _sBubbleZip; } set { _sBubbleZip = value; } }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lBubbleId, 0);
            _os.Write(this.iFlag, 1);
            _os.Write(this.iGameFlag, 2);
            _os.Write(this.iTerminalFlag, 3);
            _os.Write(this.iColor, 4);
            _os.Write(this.iDarkColor, 5);
            // The cast to non-generic IDictionary makes the compiler pick the Write overload that
            // takes IDictionary.
            _os.Write((IDictionary)this.mExpand, 6);
            // Only this write, the string at tag 7, passes the extra true argument.
            _os.Write(this.sBubbleZip, 7, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the field's current value, its tag and false, and the value it
            // returns replaces the field.
            this.lBubbleId = _is.Read(this.lBubbleId, 0, false);
            this.iFlag = _is.Read(this.iFlag, 1, false);
            this.iGameFlag = _is.Read(this.iGameFlag, 2, false);
            this.iTerminalFlag = _is.Read(this.iTerminalFlag, 3, false);
            this.iColor = _is.Read(this.iColor, 4, false);
            this.iDarkColor = _is.Read(this.iDarkColor, 5, false);
            // The current map, which may be null, is passed in, and the result is cast back to
            // Dictionary<string, string>.
            this.mExpand = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mExpand, 6, false);
            this.sBubbleZip = _is.Read(this.sBubbleZip, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // One displayer at the given level writes every field under its own name, in tag
            // order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lBubbleId, "lBubbleId");
            _ds.Display(this.iFlag, "iFlag");
            _ds.Display(this.iGameFlag, "iGameFlag");
            _ds.Display(this.iTerminalFlag, "iTerminalFlag");
            _ds.Display(this.iColor, "iColor");
            _ds.Display(this.iDarkColor, "iDarkColor");
            _ds.Display<string,string>(this.mExpand, "mExpand");
            _ds.Display(this.sBubbleZip, "sBubbleZip");
        }
    }
}
