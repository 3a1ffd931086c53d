/*
 * Response message with two lists, vMaster under tag 0 and vSkill under tag 3, plus the ints
 * iHasMore and iCurSkillId under tags 1 and 2. ReadFrom casts the decoded lists back to their
 * element types, WriteTo emits the same tags in the same order, and Display prints every field.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX {
//推荐陪玩列表应答

    public sealed class RecMasterListRsp : JceStruct {

        /// <summary>
        /// The list properties have no initializer, so they are null until they are assigned or
        /// decoded.
        /// </summary>
        public List<MasterListItem> vMaster { get; set; }

        /// <summary>
        /// Plain int carried under tag 1. This class gives its values no meaning beyond storing and
        /// sending them.
        /// </summary>
        private int _iHasMore = (int)0;

        public int iHasMore {
            get {
                return _iHasMore;
            }
            set {
                _iHasMore = value;
            }
        }


        private int _iCurSkillId = (int)0;

        public int iCurSkillId {
            get {
                return _iCurSkillId;
            }
            set {
                _iCurSkillId = value;
            }
        }


        public List<AccompanySkillProfile> vSkill { get; set; }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(vMaster, 0);
            _os.Write(iHasMore, 1);
            _os.Write(iCurSkillId, 2);
            _os.Write(vSkill, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.vMaster = (List<MasterListItem>) _is.Read(vMaster, 0, false);
            this.iHasMore = _is.Read(iHasMore, 1, false);
            this.iCurSkillId = _is.Read(iCurSkillId, 2, false);
            this.vSkill = (List<AccompanySkillProfile>) _is.Read(vSkill, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vMaster, "vMaster");
            _ds.Display(iHasMore, "iHasMore");
            _ds.Display(iCurSkillId, "iCurSkillId");
            _ds.Display(vSkill, "vSkill");
        }


    }
}
