/*
 * Response holding a page of recommended companions (tag 0), a more-pages flag (tag 1), the
 * selected skill tag id (tag 2) and a skill list (tag 3); ReadFrom must use the same tags as
 * WriteTo.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 首页推荐陪玩列表（按标签过滤排序）
	/// </summary>
	public sealed class RecMasterListRsp : JceStruct
	{
		/// <summary>
		/// 陪玩列表
		/// <br>required: true</br>
		/// </summary>
		public List<MasterListItem> vMaster { get; set; }

		/// <summary>
		/// 是否有下一页
		/// </summary>
		private int _iHasMore;

		/// <summary>
		/// 当前选中的技能tag id
		/// </summary>
		private int _iCurSkillId;

		/// <summary>
		/// 最新tag id
		/// <br>required: true</br>
		/// </summary>
		public List<AccompanySkillProfile> vSkill { get; set; }

		/// <summary>
		/// 是否有下一页
		/// </summary>
		public int iHasMore
		{
			get => _iHasMore;
			set => _iHasMore = value;
		}

		/// <summary>
		/// 当前选中的技能tag id
		/// </summary>
		public int iCurSkillId
		{
			get => _iCurSkillId;
			set => _iCurSkillId = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Casting the list to object makes overload resolution pick the object-taking Write.
			_os.Write((object)vMaster, 0);
			_os.Write(iHasMore, 1);
			_os.Write(iCurSkillId, 2);
			_os.Write((object)vSkill, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Lists are read as optional and cast back to their element types, with the current
			// list passed in as the default value.
			vMaster = (List<MasterListItem>)_is.Read(vMaster, 0, false);
			iHasMore = _is.Read(iHasMore, 1, false);
			iCurSkillId = _is.Read(iCurSkillId, 2, false);
			vSkill = (List<AccompanySkillProfile>)_is.Read(vSkill, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var d = new JceDisplayer(_os, _level);
			d.Display(vMaster, "vMaster");
			d.Display(iHasMore, "iHasMore");
			d.Display(iCurSkillId, "iCurSkillId");
			d.Display(vSkill, "vSkill");
		}
	}
}
