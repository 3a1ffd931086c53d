/*
 * Broadcast record of an item send, holding thirty values: twelve ints, two shorts, four longs,
 * one bool, eight strings and three nested structs. WriteTo writes every value with tags 0 to 29
 * in declaration order, ReadFrom reads the same tags back with each one optional, and Display
 * prints each value under its property name. Primitive and string fields start at zero, false or
 * an empty string, except iPayType, which starts at -1. A freshly built packet read from a stream
 * that lacks a tag keeps that starting value. The three struct members, userInfo, streamerInfo and
 * tNobleLevel, start out null.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class SendItemSubBroadcastPacket : Wup.Jce.JceStruct
    {
        public int iItemType
        {
           get
           {
               return _iItemType;
           }
           set
           {
               _iItemType = value;
           }

        }
        /// <summary>
        /// Written and read as tag 0. Every field's tag comes from the number passed in WriteTo and
        /// ReadFrom, not from where the field is declared in this class.
        /// </summary>
        private int _iItemType = 0;

        public string strPayId
        {
           get
           {
               return _strPayId;
           }
           set
           {
               _strPayId = value;
           }

        }
        /// <summary>
        /// Tag 1 string. It starts empty rather than null, so a packet built in code that never
        /// assigns it still passes a string to Write for this tag.
        /// </summary>
        private string _strPayId = "";

        public int iItemCount
        {
           get
           {
               return _iItemCount;
           }
           set
           {
               _iItemCount = value;
           }

        }
        private int _iItemCount = 0;

        public long lPresenterUid
        {
           get
           {
               return _lPresenterUid;
           }
           set
           {
               _lPresenterUid = value;
           }

        }
        /// <summary>
        /// lPresenterUid and lSenderUid are separate longs on tags 3 and 4. Swapping their tags in
        /// WriteTo without swapping them in ReadFrom would exchange the two values on a round trip.
        /// </summary>
        private long _lPresenterUid = 0;

        public long lSenderUid
        {
           get
           {
               return _lSenderUid;
           }
           set
           {
               _lSenderUid = value;
           }

        }
        private long _lSenderUid = 0;

        public string sPresenterNick
        {
           get
           {
               return _sPresenterNick;
           }
           set
           {
               _sPresenterNick = value;
           }

        }
        /// <summary>
        /// sPresenterNick, sSenderNick and sSendContent occupy tags 5, 6 and 7, each defaulting to
        /// an empty string.
        /// </summary>
        private string _sPresenterNick = "";

        public string sSenderNick
        {
           get
           {
               return _sSenderNick;
           }
           set
           {
               _sSenderNick = value;
           }

        }
        private string _sSenderNick = "";

        public string sSendContent
        {
           get
           {
               return _sSendContent;
           }
           set
           {
               _sSendContent = value;
           }

        }
        private string _sSendContent = "";

        public int iItemCountByGroup
        {
           get
           {
               return _iItemCountByGroup;
           }
           set
           {
               _iItemCountByGroup = value;
           }

        }
        /// <summary>
        /// iItemCountByGroup and iItemGroup sit on tags 8 and 9, right after sSendContent. They are
        /// independent ints, and nothing in this class ties either one to iItemCount.
        /// </summary>
        private int _iItemCountByGroup = 0;

        public int iItemGroup
        {
           get
           {
               return _iItemGroup;
           }
           set
           {
               _iItemGroup = value;
           }

        }
        private int _iItemGroup = 0;

        public int iSuperPupleLevel
        {
           get
           {
               return _iSuperPupleLevel;
           }
           set
           {
               _iSuperPupleLevel = value;
           }

        }
        /// <summary>
        /// iSuperPupleLevel, iComboScore, iDisplayInfo and iEffectType take tags 10 to 13 in
        /// declaration order, and all start at 0.
        /// </summary>
        private int _iSuperPupleLevel = 0;

        public int iComboScore
        {
           get
           {
               return _iComboScore;
           }
           set
           {
               _iComboScore = value;
           }

        }
        private int _iComboScore = 0;

        public int iDisplayInfo
        {
           get
           {
               return _iDisplayInfo;
           }
           set
           {
               _iDisplayInfo = value;
           }

        }
        private int _iDisplayInfo = 0;

        public int iEffectType
        {
           get
           {
               return _iEffectType;
           }
           set
           {
               _iEffectType = value;
           }

        }
        private int _iEffectType = 0;

        public string iSenderIcon
        {
           get
           {
               return _iSenderIcon;
           }
           set
           {
               _iSenderIcon = value;
           }

        }
        /// <summary>
        /// Despite the i prefix, iSenderIcon and iPresenterIcon are strings on tags 14 and 15, so
        /// the string overloads of Write and Read handle them.
        /// </summary>
        private string _iSenderIcon = "";

        public string iPresenterIcon
        {
           get
           {
               return _iPresenterIcon;
           }
           set
           {
               _iPresenterIcon = value;
           }

        }
        private string _iPresenterIcon = "";

        public int iTemplateType
        {
           get
           {
               return _iTemplateType;
           }
           set
           {
               _iTemplateType = value;
           }

        }
        private int _iTemplateType = 0;

        public string sExpand
        {
           get
           {
               return _sExpand;
           }
           set
           {
               _sExpand = value;
           }

        }
        private string _sExpand = "";

        public bool bBusi
        {
           get
           {
               return _bBusi;
           }
           set
           {
               _bBusi = value;
           }

        }
        /// <summary>
        /// The only bool in the packet, on tag 18, defaulting to false.
        /// </summary>
        private bool _bBusi = false;

        public int iColorEffectType
        {
           get
           {
               return _iColorEffectType;
           }
           set
           {
               _iColorEffectType = value;
           }

        }
        private int _iColorEffectType = 0;

        public string sPropsName
        {
           get
           {
               return _sPropsName;
           }
           set
           {
               _sPropsName = value;
           }

        }
        private string _sPropsName = "";

        public short iAccpet
        {
           get
           {
               return _iAccpet;
           }
           set
           {
               _iAccpet = value;
           }

        }
        /// <summary>
        /// iAccpet and iEventType are shorts on tags 21 and 22, so only values from -32768 to 32767
        /// fit in them.
        /// </summary>
        private short _iAccpet = 0;

        public short iEventType
        {
           get
           {
               return _iEventType;
           }
           set
           {
               _iEventType = value;
           }

        }
        private short _iEventType = 0;

        /// <summary>
        /// Nested struct on tag 23. As an auto-property it stays null until it is assigned or read
        /// from a stream.
        /// </summary>
        public UserIdentityInfo userInfo { get; set; }

        public long lRoomId
        {
           get
           {
               return _lRoomId;
           }
           set
           {
               _lRoomId = value;
           }

        }
        /// <summary>
        /// lRoomId and lHomeOwnerUid use tags 24 and 25. Any new field must take an unused tag
        /// number, such as 30 or higher, so that these tags keep their meaning for existing
        /// readers.
        /// </summary>
        private long _lRoomId = 0;

        public long lHomeOwnerUid
        {
           get
           {
               return _lHomeOwnerUid;
           }
           set
           {
               _lHomeOwnerUid = value;
           }

        }
        private long _lHomeOwnerUid = 0;

        /// <summary>
        /// Nested StreamerNode on tag 26. Its own tags 0 to 2 are scoped inside this struct and do
        /// not clash with this packet's tags.
        /// </summary>
        public StreamerNode streamerInfo { get; set; }

        public int iPayType
        {
           get
           {
               return _iPayType;
           }
           set
           {
               _iPayType = value;
           }

        }
        /// <summary>
        /// This is the only field that starts at -1 instead of 0. Because ReadFrom passes the
        /// current value as the fallback, a new packet decoded from a stream without tag 27 reports
        /// -1 here, while every other int reports 0.
        /// </summary>
        private int _iPayType = -1;

        public int iNobleLevel
        {
           get
           {
               return _iNobleLevel;
           }
           set
           {
               _iNobleLevel = value;
           }

        }
        private int _iNobleLevel = 0;

        /// <summary>
        /// Last field, on tag 29. It is a NobleLevelInfo struct and is kept apart from the int
        /// iNobleLevel on tag 28.
        /// </summary>
        public NobleLevelInfo tNobleLevel { get; set; }

        /// <summary>
        /// Writes all thirty values in tag order 0 to 29. The Write overload is chosen at compile
        /// time from each property's declared type, so int, short, long, bool, string, struct and
        /// list values each go through their own encoder.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iItemType, 0);
            _os.Write(strPayId, 1);
            _os.Write(iItemCount, 2);
            _os.Write(lPresenterUid, 3);
            _os.Write(lSenderUid, 4);
            _os.Write(sPresenterNick, 5);
            _os.Write(sSenderNick, 6);
            _os.Write(sSendContent, 7);
            _os.Write(iItemCountByGroup, 8);
            _os.Write(iItemGroup, 9);
            _os.Write(iSuperPupleLevel, 10);
            _os.Write(iComboScore, 11);
            _os.Write(iDisplayInfo, 12);
            _os.Write(iEffectType, 13);
            _os.Write(iSenderIcon, 14);
            _os.Write(iPresenterIcon, 15);
            _os.Write(iTemplateType, 16);
            _os.Write(sExpand, 17);
            _os.Write(bBusi, 18);
            _os.Write(iColorEffectType, 19);
            _os.Write(sPropsName, 20);
            _os.Write(iAccpet, 21);
            _os.Write(iEventType, 22);
            _os.Write(userInfo, 23);
            _os.Write(lRoomId, 24);
            _os.Write(lHomeOwnerUid, 25);
            _os.Write(streamerInfo, 26);
            _os.Write(iPayType, 27);
            _os.Write(iNobleLevel, 28);
            _os.Write(tNobleLevel, 29);
        }

        /// <summary>
        /// Reads the same thirty tags with required set to false. Each call receives the current
        /// value and returns it when the tag is missing, and struct reads are cast back to their
        /// concrete types.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iItemType = _is.Read(iItemType, 0, false);
            strPayId = _is.Read(strPayId, 1, false);
            iItemCount = _is.Read(iItemCount, 2, false);
            lPresenterUid = _is.Read(lPresenterUid, 3, false);
            lSenderUid = _is.Read(lSenderUid, 4, false);
            sPresenterNick = _is.Read(sPresenterNick, 5, false);
            sSenderNick = _is.Read(sSenderNick, 6, false);
            sSendContent = _is.Read(sSendContent, 7, false);
            iItemCountByGroup = _is.Read(iItemCountByGroup, 8, false);
            iItemGroup = _is.Read(iItemGroup, 9, false);
            iSuperPupleLevel = _is.Read(iSuperPupleLevel, 10, false);
            iComboScore = _is.Read(iComboScore, 11, false);
            iDisplayInfo = _is.Read(iDisplayInfo, 12, false);
            iEffectType = _is.Read(iEffectType, 13, false);
            iSenderIcon = _is.Read(iSenderIcon, 14, false);
            iPresenterIcon = _is.Read(iPresenterIcon, 15, false);
            iTemplateType = _is.Read(iTemplateType, 16, false);
            sExpand = _is.Read(sExpand, 17, false);
            bBusi = _is.Read(bBusi, 18, false);
            iColorEffectType = _is.Read(iColorEffectType, 19, false);
            sPropsName = _is.Read(sPropsName, 20, false);
            iAccpet = _is.Read(iAccpet, 21, false);
            iEventType = _is.Read(iEventType, 22, false);
            userInfo = (UserIdentityInfo)_is.Read(userInfo, 23, false);
            lRoomId = _is.Read(lRoomId, 24, false);
            lHomeOwnerUid = _is.Read(lHomeOwnerUid, 25, false);
            streamerInfo = (StreamerNode)_is.Read(streamerInfo, 26, false);
            iPayType = _is.Read(iPayType, 27, false);
            iNobleLevel = _is.Read(iNobleLevel, 28, false);
            tNobleLevel = (NobleLevelInfo)_is.Read(tNobleLevel, 29, false);
        }

        /// <summary>
        /// Appends each field with its name at the given indent level, in tag order, so the text
        /// lines up with the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iItemType, "iItemType");
            _ds.Display(strPayId, "strPayId");
            _ds.Display(iItemCount, "iItemCount");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lSenderUid, "lSenderUid");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(sSenderNick, "sSenderNick");
            _ds.Display(sSendContent, "sSendContent");
            _ds.Display(iItemCountByGroup, "iItemCountByGroup");
            _ds.Display(iItemGroup, "iItemGroup");
            _ds.Display(iSuperPupleLevel, "iSuperPupleLevel");
            _ds.Display(iComboScore, "iComboScore");
            _ds.Display(iDisplayInfo, "iDisplayInfo");
            _ds.Display(iEffectType, "iEffectType");
            _ds.Display(iSenderIcon, "iSenderIcon");
            _ds.Display(iPresenterIcon, "iPresenterIcon");
            _ds.Display(iTemplateType, "iTemplateType");
            _ds.Display(sExpand, "sExpand");
            _ds.Display(bBusi, "bBusi");
            _ds.Display(iColorEffectType, "iColorEffectType");
            _ds.Display(sPropsName, "sPropsName");
            _ds.Display(iAccpet, "iAccpet");
            _ds.Display(iEventType, "iEventType");
            _ds.Display(userInfo, "userInfo");
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(lHomeOwnerUid, "lHomeOwnerUid");
            _ds.Display(streamerInfo, "streamerInfo");
            _ds.Display(iPayType, "iPayType");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(tNobleLevel, "tNobleLevel");
        }

    }

}
