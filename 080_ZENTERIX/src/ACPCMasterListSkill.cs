/*
 * Describes one skill of a master list entry: an integer id followed by four strings, encoded as
 * JCE tags 0 to 4. ACPCMasterListItem nests it under tag 5. WriteTo and ReadFrom visit the fields
 * in the same tag order, and Display prints them for logging. The strings start empty and the id
 * starts at 0, so a stream missing any tag still produces usable, non-null defaults.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACPCMasterListSkill : JceStruct
    {
        /// <summary>
        /// The integer id goes first under tag 0, then the four strings under tags 1 to 4. Each
        /// string is written with an extra true argument that ReadFrom does not mirror.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iSkillId, 0);
            _os.Write(this._sName, 1, true);
            _os.Write(this._sIcon, 2, true);
            _os.Write(this._sIntroduce, 3, true);
            _os.Write(this._sLevel, 4, true);
        }

        /// <summary>
        /// Reads each tag as optional into its property. An absent tag keeps the current value
        /// instead of failing the read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSkillId = _is.Read(this.iSkillId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sIcon = _is.Read(this.sIcon, 2, false);
            this.sIntroduce = _is.Read(this.sIntroduce, 3, false);
            this.sLevel = _is.Read(this.sLevel, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iSkillId, "iSkillId");
            _jd.Display(this.sName, "sName");
            _jd.Display(this.sIcon, "sIcon");
            _jd.Display(this.sIntroduce, "sIntroduce");
            _jd.Display(this.sLevel, "sLevel");
        }


        /// <summary>
        /// sLevel is stored as a string, not a number, so nothing in this class orders or compares
        /// levels.
        /// </summary>
        private int _iSkillId;
        private string _sName = "";

        private string _sIcon = "";

        private string _sIntroduce = "";

        private string _sLevel = "";

        public int iSkillId
        {
            get
            {
                return this._iSkillId;
            }
            set
            {
                this._iSkillId = value;
            }
        }

        public string sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }

        public string sIcon
        {
            get
            {
                return this._sIcon;
            }
            set
            {
                this._sIcon = value;
            }
        }

        public string sIntroduce
        {
            get
            {
                return this._sIntroduce;
            }
            set
            {
                this._sIntroduce = value;
            }
        }

        public string sLevel
        {
            get
            {
                return this._sLevel;
            }
            set
            {
                this._sLevel = value;
            }
        }
    }
}
