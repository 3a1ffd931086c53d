/*
 * Request for a reward-pool preview, serialised as three Jce fields: the user id at tag 0, the
 * item type at tag 1 and the pool id at tag 2. ReadFrom mirrors WriteTo, and Display lists the
 * same fields.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///保底抽奖奖池预览请求
	/// </summary>
	public sealed class GetBoxLotteryRewardPoolPreviewReq : JceStruct
	{
		public UserId tId
		{
			get;
			set;
		} = null;

		private int _iItemType = 0;
		/// <summary>
		///物品类型：2-保底奖励
		/// </summary>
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
		/// Held as a long, so pool ids beyond the int range survive a round trip through WriteTo
		/// and ReadFrom.
		/// </summary>
		private long _lPid = 0;
		/// <summary>
		///奖池ID
		/// </summary>
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(iItemType, 1);
			_os.Write(lPid, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			iItemType = _is.Read(iItemType, 1, false);
			lPid = _is.Read(lPid, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(iItemType, "iItemType");
			_ds.Display(lPid, "lPid");
		}
	};
}
