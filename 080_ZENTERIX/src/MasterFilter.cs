/*
 * Bundles filter criteria into one Jce struct: a skill id, a list of skill-level strings, gender,
 * a minimum and a maximum price, a game id, a tag-id string and a list of ints. WriteTo emits the
 * eight members under tags 0 to 7, ReadFrom restores each from the same tag, and Display prints
 * them in that order. The class only stores and moves these values; it compares nothing and checks
 * no range.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Struct implementation class of MasterFilter.
    /// </summary>
    public sealed class MasterFilter : JceStruct
    {
        public MasterFilter()
        {
        }

        private int _iSkillId;
        /// <summary>
        /// Gets or sets member iSkillId.
        /// </summary>
        public int iSkillId
        {
            get
            {
                return _iSkillId;
            }
            set
            {
                _iSkillId = value;
            }
        }
        /// <summary>
        /// Gets or sets member vSkillLevel.
        /// </summary>
        public List<string> vSkillLevel
        {
            // vSkillLevel and vPrice are auto-properties without initializers and stay null until
            // set. sListTagId, by contrast, starts as an empty string.
            get;
            set;
        }

        private int _iGender;
        /// <summary>
        /// Gets or sets member iGender.
        /// </summary>
        public int iGender
        {
            get
            {
                return _iGender;
            }
            set
            {
                _iGender = value;
            }
        }

        /// <summary>
        /// iMinPrice and iMaxPrice are independent ints here. Nothing in this class requires
        /// iMinPrice to be at most iMaxPrice, so an inverted pair such as 500 and 100 is written
        /// exactly as given.
        /// </summary>
        private int _iMinPrice;
        /// <summary>
        /// Gets or sets member iMinPrice.
        /// </summary>
        public int iMinPrice
        {
            get
            {
                return _iMinPrice;
            }
            set
            {
                _iMinPrice = value;
            }
        }

        private int _iMaxPrice;
        /// <summary>
        /// Gets or sets member iMaxPrice.
        /// </summary>
        public int iMaxPrice
        {
            get
            {
                return _iMaxPrice;
            }
            set
            {
                _iMaxPrice = value;
            }
        }

        private int _iGameId;
        /// <summary>
        /// Gets or sets member iGameId.
        /// </summary>
        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        private string _sListTagId = "";
        /// <summary>
        /// Gets or sets member sListTagId.
        /// </summary>
        public string sListTagId
        {
            get
            {
                return _sListTagId;
            }
            set
            {
                _sListTagId = value;
            }
        }
        /// <summary>
        /// Gets or sets member vPrice.
        /// </summary>
        public List<int> vPrice
        {
            get;
            set;
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSkillId, 0);
            // Lists are cast to object so the compiler binds the general object overload of Write.
            // vSkillLevel goes under tag 1, between iSkillId and iGender.
            _os.Write((object)this.vSkillLevel, 1);
            _os.Write(this.iGender, 2);
            _os.Write(this.iMinPrice, 3);
            _os.Write(this.iMaxPrice, 4);
            _os.Write(this.iGameId, 5);
            // sListTagId is written with an extra true argument, as all string writes in these
            // classes are. The numeric and list writes pass only value and tag.
            _os.Write(this.sListTagId, 6, true);
            _os.Write((object)this.vPrice, 7);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSkillId = _is.Read(this.iSkillId, 0, false);
            // The generic Read is given List<string> as its type and the current list, which is
            // null on a new instance. Its result is cast back and assigned.
            this.vSkillLevel = (List<string>)_is.Read<List<string>>(this.vSkillLevel, 1, false);
            this.iGender = _is.Read(this.iGender, 2, false);
            this.iMinPrice = _is.Read(this.iMinPrice, 3, false);
            this.iMaxPrice = _is.Read(this.iMaxPrice, 4, false);
            this.iGameId = _is.Read(this.iGameId, 5, false);
            this.sListTagId = _is.Read(this.sListTagId, 6, false);
            this.vPrice = (List<int>)_is.Read<List<int>>(this.vPrice, 7, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(iSkillId, "iSkillId");
            _jd.Display<string>(vSkillLevel, "vSkillLevel");
            _jd.Display(iGender, "iGender");
            _jd.Display(iMinPrice, "iMinPrice");
            _jd.Display(iMaxPrice, "iMaxPrice");
            _jd.Display(iGameId, "iGameId");
            _jd.Display(sListTagId, "sListTagId");
            _jd.Display<int>(vPrice, "vPrice");
        }
    }
    // MasterFilter
}
