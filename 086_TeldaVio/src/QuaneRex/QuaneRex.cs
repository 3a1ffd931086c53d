/*
 * Defines six Jce message structs, each a set of plain fields that WriteTo encodes under fixed
 * numeric tags and ReadFrom decodes from the same tags. Display prints every field by its property
 * name. The structs share no state, and each instance stands alone. The two sides of the exchange
 * must agree on the tag of each field, so the WriteTo and ReadFrom of one class have to keep the
 * same tag for the same field.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    /// <summary>
    /// A new instance starts with bIsOpen and bUserMark true and the three ints at zero. Writing it
    /// without setting anything therefore sends those values.
    /// </summary>
    public sealed class BarrageCtrlMsg : JceStruct
    {
        private bool _bIsOpen = true;
        private int _iOpacity;
        private int _iPos;
        private int _iFontSize;
        private bool _bUserMark = true;

        public bool bIsOpen
        {
            get => _bIsOpen;
            set => _bIsOpen = value;
        }

        public int iOpacity
        {
            get => _iOpacity;
            set => _iOpacity = value;
        }

        public int iPos
        {
            get => _iPos;
            set => _iPos = value;
        }

        public int iFontSize
        {
            get => _iFontSize;
            set => _iFontSize = value;
        }

        public bool bUserMark
        {
            get => _bUserMark;
            set => _bUserMark = value;
        }


        /// <summary>
        /// Tags 0 to 4 follow field order. ReadFrom must use the same tag for each field, or a
        /// value lands in the wrong property on the receiving side.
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
            // Every read passes the property's current value and false for the required flag, so
            // each field is optional. For example, bUserMark is read back under tag 4, matching
            // where WriteTo placed it.
            bIsOpen = _is.Read(bIsOpen, 0, false);
            iOpacity = _is.Read(iOpacity, 1, false);
            iPos = _is.Read(iPos, 2, false);
            iFontSize = _is.Read(iFontSize, 3, false);
            bUserMark = _is.Read(bUserMark, 4, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(bIsOpen, "bIsOpen");
            jceDisplayer.Display(iOpacity, "iOpacity");
            jceDisplayer.Display(iPos, "iPos");
            jceDisplayer.Display(iFontSize, "iFontSize");
            jceDisplayer.Display(bUserMark, "bUserMark");
        }
    }

    /// <summary>
    /// Four int fields, all zero on a new instance, are tagged 0 to 3 in declaration order by both
    /// WriteTo and ReadFrom.
    /// </summary>
    public sealed class ControlOperationVRNotice : JceStruct
    {
        private int _iControlType;
        private int _iPox;
        private int _iPoy;
        private int _keyBorad;

        public int iControlType
        {
            get => _iControlType;
            set => _iControlType = value;
        }

        public int iPox
        {
            get => _iPox;
            set => _iPox = value;
        }

        public int iPoy
        {
            get => _iPoy;
            set => _iPoy = value;
        }

        public int keyBorad
        {
            get => _keyBorad;
            set => _keyBorad = value;
        }


        /// <summary>
        /// The write order 0, 1, 2, 3 must stay aligned with the tags in ReadFrom below.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iControlType, 0);
            _os.Write(iPox, 1);
            _os.Write(iPoy, 2);
            _os.Write(keyBorad, 3);
        }


        public override void ReadFrom(JceInputStream _is)
        {
            iControlType = _is.Read(iControlType, 0, false);
            iPox = _is.Read(iPox, 1, false);
            iPoy = _is.Read(iPoy, 2, false);
            keyBorad = _is.Read(keyBorad, 3, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(iControlType, "iControlType");
            jceDisplayer.Display(iPox, "iPox");
            jceDisplayer.Display(iPoy, "iPoy");
            jceDisplayer.Display(keyBorad, "keyBorad");
        }
    }

    public sealed class NotifyMmName : JceStruct
    {
        /// <summary>
        /// Both strings start empty rather than null, so a new instance already has a value for
        /// tags 0 and 1.
        /// </summary>
        private string _mmName = "";
        private string _mutexName = "";

        public string mmName
        {
            get => _mmName;
            set => _mmName = value;
        }

        public string mutexName
        {
            get => _mutexName;
            set => _mutexName = value;
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mmName, 0, true);
            _os.Write(mutexName, 1, true);
        }


        /// <summary>
        /// The current strings are passed as the values for each optional read, just as the int
        /// fields are in the other classes.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            mmName = _is.Read(mmName, 0, false);
            mutexName = _is.Read(mutexName, 1, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(mmName, "mmName");
            jceDisplayer.Display(mutexName, "mutexName");
        }
    }

    /// <summary>
    /// Carries a single int under tag 0, which is zero on a new instance.
    /// </summary>
    public sealed class PlayEventNotice : JceStruct
    {
        private int _play_event;

        public int play_event
        {
            get => _play_event;
            set => _play_event = value;
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(play_event, 0);
        }


        public override void ReadFrom(JceInputStream _is)
        {
            play_event = _is.Read(play_event, 0, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(play_event, "play_event");
        }
    }

    /// <summary>
    /// Mixes an int at tag 0 with a string at tag 1. The string starts empty, so it is not null
    /// before it is set or read.
    /// </summary>
    public sealed class RecordVideoInfo : JceStruct
    {
        private int _iStart;
        private string _sSaveDir = "";

        public int iStart
        {
            get => _iStart;
            set => _iStart = value;
        }

        public string sSaveDir
        {
            get => _sSaveDir;
            set => _sSaveDir = value;
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStart, 0);
            _os.Write(sSaveDir, 1, true);
        }


        /// <summary>
        /// Reads tag 0 into iStart and tag 1 into sSaveDir, the same pairing WriteTo uses.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iStart = _is.Read(iStart, 0, false);
            sSaveDir = _is.Read(sSaveDir, 1, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(iStart, "iStart");
            jceDisplayer.Display(sSaveDir, "sSaveDir");
        }
    }

    /// <summary>
    /// Holds one int under tag 0, which stays zero until it is set or read.
    /// </summary>
    public sealed class RequestMmName : JceStruct
    {
        private int _pid;

        public int pid
        {
            get => _pid;
            set => _pid = value;
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(pid, 0);
        }


        public override void ReadFrom(JceInputStream _is)
        {
            pid = _is.Read(pid, 0, false);
        }


        /// <summary>
        /// As in the other classes, Display labels the value with the property's own name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(pid, "pid");
        }
    }
}
