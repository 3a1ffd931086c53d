/*
 * Packs five barrage display settings (an open flag, opacity, position, font size and a user-mark
 * flag) into Jce tags 0 through 4. WriteTo, ReadFrom and Display all walk the fields in that same
 * order, and ReadFrom falls back to each field's current value, so a fresh instance supplies the
 * defaults.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class BarrageCtrlMsg : JceStruct
    {
        public BarrageCtrlMsg()
        {
        }
        public bool bIsOpen
        {
            get
            {
                return _bIsOpen;
            }
            set
            {
                _bIsOpen = value;
            }
        }
        public int iOpacity
        {
            get
            {
                return _iOpacity;
            }
            set
            {
                _iOpacity = value;
            }
        }
        public int iPos
        {
            get
            {
                return _iPos;
            }
            set
            {
                _iPos = value;
            }
        }
        public int iFontSize
        {
            get
            {
                return _iFontSize;
            }
            set
            {
                _iFontSize = value;
            }
        }
        public bool bUserMark
        {
            get
            {
                return _bUserMark;
            }
            set
            {
                _bUserMark = value;
            }
        }
        /// <summary>
        /// Tags 0 to 4 here must match the tags ReadFrom asks for; a field written under one number
        /// and read under another is lost.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsOpen, 0);
            _os.Write(iOpacity, 1);
            _os.Write(iPos, 2);
            _os.Write(iFontSize, 3);
            _os.Write(bUserMark, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the field's current value as its fallback and false as not required.
            bIsOpen = _is.Read(bIsOpen, 0, false);
            iOpacity = _is.Read(iOpacity, 1, false);
            iPos = _is.Read(iPos, 2, false);
            iFontSize = _is.Read(iFontSize, 3, false);
            bUserMark = _is.Read(bUserMark, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bIsOpen, "bIsOpen");
            _ds.Display(iOpacity, "iOpacity");
            _ds.Display(iPos, "iPos");
            _ds.Display(iFontSize, "iFontSize");
            _ds.Display(bUserMark, "bUserMark");
        }

        /// <summary>
        /// Starts true, unlike the other fields, which start at false or 0: a new message that
        /// never sets bIsOpen still writes true at tag 0, and reading a stream with no tag 0 leaves
        /// it true.
        /// </summary>
        private bool _bIsOpen = true;
        private int _iOpacity;
        private int _iPos;
        private int _iFontSize;
        private bool _bUserMark;
    }
}
