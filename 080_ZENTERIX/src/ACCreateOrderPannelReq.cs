/*
 * Jce request with tId, lMTUid, iNum and iSkillId at tags 0 to 3; ACCreateOrderReq starts with the
 * same four fields at the same tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCreateOrderPannelReq : JceStruct 
	{

		public UserId tId { get; set; } = null;

		/// <summary>
		/// lMTUid is a long at tag 1. A numeric Read returns the type of the value passed in, so it
		/// decodes back as a long, and it stays 0 if the tag is absent.
		/// </summary>
		private long _lMTUid = (long)(0);

		public long lMTUid
		{
			get
			{
				return _lMTUid;
			}

			set
			{
				_lMTUid = value;
			}
		}

		private int _iNum = (int)(0);

		public int iNum
		{
			get
			{
				return _iNum;
			}

			set
			{
				_iNum = value;
			}
		}

		private int _iSkillId = (int)(0);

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
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lMTUid, 1);
			_os.Write(iNum, 2);
			_os.Write(iSkillId, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			lMTUid = _is.Read(lMTUid, 1, false);
			iNum = _is.Read(iNum, 2, false);
			iSkillId = _is.Read(iSkillId, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tId, "tId");
			_ds.Display (lMTUid, "lMTUid");
			_ds.Display (iNum, "iNum");
			_ds.Display (iSkillId, "iSkillId");
		}

	}
}
