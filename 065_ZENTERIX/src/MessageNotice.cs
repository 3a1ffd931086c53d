/*
 * Notice message with sender info, three numeric ids, text content, display and format settings,
 * decoration lists, mentioned users, an icon link and a type code. Its fifteen properties map
 * one-to-one onto Jce tags 0 to 14. WriteTo, ReadFrom and Display walk the fields in the same tag
 * order. Every read is optional, so a payload missing some tags decodes with those fields left at
 * their current values.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MessageNotice : JceStruct
    {
        /// <summary>
        /// tUserInfo, tFormat, tBulletFormat and the four lists have no initializer and start null.
        /// The integer, long and string fields start at 0 or at an empty string.
        /// </summary>
        public SenderInfo tUserInfo { get; set; }

        private long _lTid = 0L;
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        private long _lSid = 0L;
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        private string _sContent = "";
        public string sContent
        {
            get { return _sContent; }
            set { _sContent = value; }
        }

        private int _iShowMode = (int)0;
        public int iShowMode
        {
            get { return _iShowMode; }
            set { _iShowMode = value; }
        }

        public ContentFormat tFormat { get; set; }

        public BulletFormat tBulletFormat { get; set; }

        private int _iTermType = 0;
        public int iTermType
        {
            get { return _iTermType; }
            set { _iTermType = value; }
        }

        /// <summary>
        /// Three separate DecorationInfo lists exist: vDecorationPrefix at tag 8, vDecorationSuffix
        /// at tag 9 and vBulletPrefix at tag 12. They are distinct fields on the wire, so swapping
        /// their tags changes which list a reader fills.
        /// </summary>
        public List<DecorationInfo> vDecorationPrefix { get; set; }

        public List<DecorationInfo> vDecorationSuffix { get; set; }

        /// <summary>
        /// Users referenced by the notice, as UidNickName entries, sent at tag 10.
        /// </summary>
        public List<UidNickName> vAtSomeone { get; set; }

        private long _lPid = 0L;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public List<DecorationInfo> vBulletPrefix { get; set; }

        private string _sIconUrl = "";
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set { _sIconUrl = value; }
        }

        private int _iType = 0;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        /// <summary>
        /// The tag numbers are the wire contract. Renumbering an existing tag makes peers decode
        /// values into the wrong fields. A new field must use the same new tag in WriteTo, ReadFrom
        /// and Display.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserInfo, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(sContent, 3,true);
            _os.Write(iShowMode, 4);
            _os.Write(tFormat, 5);
            _os.Write(tBulletFormat, 6);
            _os.Write(iTermType, 7);
            _os.Write(vDecorationPrefix, 8);
            _os.Write(vDecorationSuffix, 9);
            _os.Write(vAtSomeone, 10);
            _os.Write(lPid, 11);
            _os.Write(vBulletPrefix, 12);
            _os.Write(sIconUrl, 13,true);
            _os.Write(iType, 14);
        }

        /// <summary>
        /// Each Read gets the property's current value plus required set to false, so a tag absent
        /// from the stream keeps that value. The list and struct casts throw if the stream holds a
        /// different type at that tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tUserInfo = (SenderInfo)_is.Read(this.tUserInfo, 0, false);
            lTid = _is.Read(this.lTid, 1, false);
            lSid = _is.Read(this.lSid, 2, false);
            sContent = _is.Read(this.sContent, 3, false);
            iShowMode = _is.Read(this.iShowMode, 4, false);
            tFormat = (ContentFormat)_is.Read(this.tFormat, 5, false);
            tBulletFormat = (BulletFormat)_is.Read(this.tBulletFormat, 6, false);
            iTermType = _is.Read(this.iTermType, 7, false);
            vDecorationPrefix = (List<DecorationInfo>)_is.Read(this.vDecorationPrefix, 8, false);
            vDecorationSuffix = (List<DecorationInfo>)_is.Read(this.vDecorationSuffix, 9, false);
            vAtSomeone = (List<UidNickName>)_is.Read(this.vAtSomeone, 10, false);
            lPid = _is.Read(this.lPid, 11, false);
            vBulletPrefix = (List<DecorationInfo>)_is.Read(this.vBulletPrefix, 12, false);
            sIconUrl = _is.Read(this.sIconUrl, 13, false);
            iType = _is.Read(this.iType, 14, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserInfo, "tUserInfo");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.sContent, "sContent");
            _ds.Display(this.iShowMode, "iShowMode");
            _ds.Display(this.tFormat, "tFormat");
            _ds.Display(this.tBulletFormat, "tBulletFormat");
            _ds.Display(this.iTermType, "iTermType");
            _ds.Display(this.vDecorationPrefix, "vDecorationPrefix");
            _ds.Display(this.vDecorationSuffix, "vDecorationSuffix");
            _ds.Display(this.vAtSomeone, "vAtSomeone");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.vBulletPrefix, "vBulletPrefix");
            _ds.Display(this.sIconUrl, "sIconUrl");
            _ds.Display(this.iType, "iType");
        }
    }
}
