/*
 * Bundles a user's base info, a skill detail, a list of services and a list of recommended
 * masters, encoded under Jce tags 0 to 3 in an order that WriteTo, ReadFrom and Display all share.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PcRoomAccompanyModule : JceStruct
	{
		public PcRoomAccompanyModule()
		{
		}

		/// <summary>
		/// All four members are auto-properties without initializers, so each is null until set by
		/// the caller or by ReadFrom.
		/// </summary>
		public UserBase tUserInfo { get; set; }

		public AccompanyMasterSkillDetail tSkillDetail { get; set; }

		public List<ACServiceListItem> vService { get; set; }

		public List<ACPCMasterListItem> vRecMaster { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserInfo, 0);
			_os.Write(this.tSkillDetail, 1);
			_os.Write(this.vService, 2);
			_os.Write(this.vRecMaster, 3);
		}

		/// <summary>
		/// Each tag is optional on read; the two structures are cast from the stream's result,
		/// while the lists use the generic overload typed to their list.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserInfo = (UserBase)_is.Read(this.tUserInfo, 0, false);
			this.tSkillDetail = (AccompanyMasterSkillDetail)_is.Read(this.tSkillDetail, 1, false);
			this.vService = _is.Read<List<ACServiceListItem>>(this.vService, 2, false);
			this.vRecMaster = _is.Read<List<ACPCMasterListItem>>(this.vRecMaster, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tUserInfo, "tUserInfo");
			jceDisplayer.Display(this.tSkillDetail, "tSkillDetail");
			jceDisplayer.Display(this.vService, "vService");
			jceDisplayer.Display(this.vRecMaster, "vRecMaster");
		}
	}
}
