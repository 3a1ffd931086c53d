/*
 * Request for an ad task, encoded as Jce fields: the user id, iBusiness, task id, operation type,
 * loop count and mpAdAwardParam go out under tags 0 to 5. ReadFrom decodes the same tags in the
 * same ascending order. Display prints the fields into a StringBuilder for logging.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	public sealed partial class GetADTaskReq : JceStruct
	{
		public UserId tId
		{
			get;
			set;
		} = null;

		private int _iBusiness = 0;
		public int iBusiness
		{
			get
			{
				return _iBusiness;
			}
			set
			{
				_iBusiness = value;
			}
		}
		private string _sTaskId = "";
		public string sTaskId
		{
			get
			{
				return _sTaskId;
			}
			set
			{
				_sTaskId = value;
			}
		}
		private int _iOpType = 0;
		/// <summary>
		///值类型：GETADTASKREQ_OPT_TYPE
		///OPT_SUPPRESS = 0;//静默请求/领奖
		///OPT_QUERY = 1;//返回一次任务
		///OPT_ACCUMULATIVE = 3;//连续看广告
		///OPT_ACCUM_REWARD = 4;//连续看广告奖励
		///OPT_BREAK_CLOSE = 5;//复活弹窗中点击  放弃领奖 的上报
		/// </summary>
		public int iOpType
		{
			get
			{
				return _iOpType;
			}
			set
			{
				_iOpType = value;
			}
		}
		private int _iRoundLoopStart = 0;
		/// <summary>
		///连续看广告循环次数。任务完成后轮询此任务的也传上此字段，值=2。为空时也不需要退出界面。
		/// </summary>
		public int iRoundLoopStart
		{
			get
			{
				return _iRoundLoopStart;
			}
			set
			{
				_iRoundLoopStart = value;
			}
		}
		/// <summary>
		/// Tag numbers here must match those in ReadFrom. mpAdAwardParam at tag 5 is written only
		/// when it is non-null, so a null map is left out of the output rather than encoded.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(iBusiness, 1);
			_os.Write(sTaskId, 2, true);
			_os.Write(iOpType, 3);
			_os.Write(iRoundLoopStart, 4);
			if (mpAdAwardParam != null)
				_os.Write(mpAdAwardParam, 5);
		}
		/// <summary>
		/// Every tag is read as optional, with the property's current value passed as the fallback.
		/// A message lacking a tag therefore keeps that field's existing value, which on a new
		/// instance is the initializer default such as 0 or an empty string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			iBusiness = _is.Read(iBusiness, 1, false);
			sTaskId = _is.Read(sTaskId, 2, false);
			iOpType = _is.Read(iOpType, 3, false);
			iRoundLoopStart = _is.Read(iRoundLoopStart, 4, false);
			mpAdAwardParam = _is.Read(mpAdAwardParam, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(iBusiness, "iBusiness");
			_ds.Display(sTaskId, "sTaskId");
			_ds.Display(iOpType, "iOpType");
			_ds.Display(iRoundLoopStart, "iRoundLoopStart");
		}
	};
}
