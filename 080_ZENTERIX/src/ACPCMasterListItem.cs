/*
 * Holds one entry of a master list and converts it to and from the JCE binary format. WriteTo
 * emits nine values under tags 0 to 8 and ReadFrom reads the same tags back into the properties.
 * Display prints them as labelled text. Three values are nested JceStruct objects
 * (ACPCMasterListSkill, ACPCMasterListPrice, ACPCMasterListMisc) and two are lists of structs, so
 * encoding this item also encodes those objects through their own WriteTo and ReadFrom. The tag
 * numbers are the wire contract: a field must keep the same number in both methods and on the peer
 * that decodes the bytes.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACPCMasterListItem : JceStruct
    {
        /// <summary>
        /// Writes the values in ascending tag order. The casts to object and JceStruct choose which
        /// Write overload handles the lists and the nested structs. The strings come from the
        /// backing fields, so a string set to null through its property reaches the stream as null.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._sNick, 1, true);
            _os.Write(this._sAvatarUrl, 2, true);
            _os.Write((object)this.vCoverVideoInfo, 3);
            _os.Write((object)this.vTag, 4);
            _os.Write((JceStruct)this.tSkill, 5);
            _os.Write((JceStruct)this.tPrice, 6);
            _os.Write((JceStruct)this.tMisc, 7);
            _os.Write(this._sOrderPannelUrl, 8, true);
        }

        /// <summary>
        /// Every tag is read with the required flag false. The current property value is passed in
        /// and comes back unchanged when the tag is absent: an initial empty string, 0, or null for
        /// the structs and lists. The casts are needed because the overloads for lists and structs
        /// return object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            this.vCoverVideoInfo = (List<ACPCMaterListVideoCover>)_is.Read(this.vCoverVideoInfo, 3, false);
            this.vTag = (List<ACCommonMasterTag>)_is.Read(this.vTag, 4, false);
            this.tSkill = (ACPCMasterListSkill)_is.Read(this.tSkill, 5, false);
            this.tPrice = (ACPCMasterListPrice)_is.Read(this.tPrice, 6, false);
            this.tMisc = (ACPCMasterListMisc)_is.Read(this.tMisc, 7, false);
            this.sOrderPannelUrl = _is.Read(this.sOrderPannelUrl, 8, false);
        }

        /// <summary>
        /// Prints each field with its name, in tag order, at the indent given by _level. Nested
        /// structs and list elements are printed through their own Display.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lUid, "lUid");
            _jd.Display(this.sNick, "sNick");
            _jd.Display(this.sAvatarUrl, "sAvatarUrl");
            _jd.Display(this.vCoverVideoInfo, "vCoverVideoInfo");
            _jd.Display(this.vTag, "vTag");
            _jd.Display(this.tSkill, "tSkill");
            _jd.Display(this.tPrice, "tPrice");
            _jd.Display(this.tMisc, "tMisc");
            _jd.Display(this.sOrderPannelUrl, "sOrderPannelUrl");
        }


        /// <summary>
        /// Scalar and string properties use backing fields. The strings start as empty strings,
        /// while the two lists and the three nested structs start null until they are assigned or
        /// read.
        /// </summary>
        private long _lUid;
        private string _sNick = "";

        private string _sAvatarUrl = "";

        private List<ACPCMaterListVideoCover> _vCoverVideoInfo;

        private List<ACCommonMasterTag> _vTag;

        private ACPCMasterListSkill _tSkill;

        private ACPCMasterListPrice _tPrice;

        private ACPCMasterListMisc _tMisc;

        private string _sOrderPannelUrl = "";

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }

        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }

        public string sAvatarUrl
        {
            get
            {
                return this._sAvatarUrl;
            }
            set
            {
                this._sAvatarUrl = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, not a copy. Items added through it are
        /// therefore included in the next WriteTo.
        /// </summary>
        public List<ACPCMaterListVideoCover> vCoverVideoInfo
        {
            get
            {
                return this._vCoverVideoInfo;
            }
            set
            {
                this._vCoverVideoInfo = value;
            }
        }

        public List<ACCommonMasterTag> vTag
        {
            get
            {
                return this._vTag;
            }
            set
            {
                this._vTag = value;
            }
        }

        /// <summary>
        /// Holds a reference to the nested struct, so changes made to it through this getter also
        /// change what this item writes under tag 6.
        /// </summary>
        public ACPCMasterListSkill tSkill
        {
            get
            {
                return this._tSkill;
            }
            set
            {
                this._tSkill = value;
            }
        }

        public ACPCMasterListPrice tPrice
        {
            get
            {
                return this._tPrice;
            }
            set
            {
                this._tPrice = value;
            }
        }

        public ACPCMasterListMisc tMisc
        {
            get
            {
                return this._tMisc;
            }
            set
            {
                this._tMisc = value;
            }
        }

        public string sOrderPannelUrl
        {
            get
            {
                return this._sOrderPannelUrl;
            }
            set
            {
                this._sOrderPannelUrl = value;
            }
        }
    }
}
