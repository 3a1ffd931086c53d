/*
 * Response to an ad-task request. It holds the current round and the round total, a lucky flag,
 * award text and mark, two per-round award maps and a string extension map. WriteTo emits all
 * eight fields under tags 0 to 7 in declaration order, ReadFrom reads them back from the same
 * tags, and Display prints them under the same names for debugging.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	public sealed class GetADTaskRsp : JceStruct
	{
		/// <summary>
		/// Starts at 0, which is outside the 1 to 5 range listed below. An instance decoded without
		/// tag 0 therefore reports round 0.
		/// </summary>
		private int _iRound = 0;
		/// <summary>
		///值类型：GETADTASKRSP_ROUND 应该转换到一次性广告的“奖励顺次”要求值
		///1, 2, 3,
		///4
		///5 （大于4的值通常要进入链接看广告）
		/// </summary>
		public int iRound
		{
			get
			{
				return _iRound;
			}
			set
			{
				_iRound = value;
			}
		}
		private int _iRoundMax = 0;
		/// <summary>
		///返回该配置项对应的总轮次
		/// </summary>
		public int iRoundMax
		{
			get
			{
				return _iRoundMax;
			}
			set
			{
				_iRoundMax = value;
			}
		}
		private int _iLucky = 0;
		/// <summary>
		///值类型：GETADTASKRSP_LUCKY 0: 未达成，1：达成锦鲤开始的任务状态
		/// </summary>
		public int iLucky
		{
			get
			{
				return _iLucky;
			}
			set
			{
				_iLucky = value;
			}
		}
		private string _sAwardDesc = "";
		/// <summary>
		///优先显示该字段，为空时按照iType的值，替换为对应的宝石类型 eg: 看5次得100宝石
		/// </summary>
		public string sAwardDesc
		{
			get
			{
				return _sAwardDesc;
			}
			set
			{
				_sAwardDesc = value;
			}
		}
		private string _sAwardMark = "";
		/// <summary>
		///领奖要验证的mark
		/// </summary>
		public string sAwardMark
		{
			get
			{
				return _sAwardMark;
			}
			set
			{
				_sAwardMark = value;
			}
		}
		/// <summary>
		///key: 值类型：GETADTASKRSP_ROUND
		///value: k 对应的奖励宝石数
		/// </summary>
		public Dictionary<int, int> mAward
		{
			get;
			set;
		} = null;

		/// <summary>
		///key: 值类型：GETADTASKRSP_ROUND
		///value: k 对应的累计奖励宝石数
		/// </summary>
		public Dictionary<int, int> mTotalAward
		{
			get;
			set;
		} = null;

		/// <summary>
		///扩展字段（key定义）
		///KEY_LEFT_DAY_NUM: 当前周期剩余天数      
		/// </summary>
		public Dictionary<string, string> mExArgs
		{
			get;
			set;
		} = null;

		/// <summary>
		/// Writes tags 0 to 7 in ascending order. The three maps are passed even when null, so how
		/// a null map is encoded is left to the stream.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRound, 0);
			_os.Write(iRoundMax, 1);
			_os.Write(iLucky, 2);
			_os.Write(sAwardDesc, 3, true);
			_os.Write(sAwardMark, 4, true);
			_os.Write(mAward, 5);
			_os.Write(mTotalAward, 6);
			_os.Write(mExArgs, 7);
		}
		/// <summary>
		/// The map reads need casts because collection reads come back untyped. With the optional
		/// flag false, a missing map tag returns the property's current value, which is null on a
		/// new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iRound = _is.Read(iRound, 0, false);
			iRoundMax = _is.Read(iRoundMax, 1, false);
			iLucky = _is.Read(iLucky, 2, false);
			sAwardDesc = _is.Read(sAwardDesc, 3, false);
			sAwardMark = _is.Read(sAwardMark, 4, false);
			mAward = (Dictionary<int, int>)_is.Read(mAward, 5, false);
			mTotalAward = (Dictionary<int, int>)_is.Read(mTotalAward, 6, false);
			mExArgs = (Dictionary<string, string>)_is.Read(mExArgs, 7, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRound, "iRound");
			_ds.Display(iRoundMax, "iRoundMax");
			_ds.Display(iLucky, "iLucky");
			_ds.Display(sAwardDesc, "sAwardDesc");
			_ds.Display(sAwardMark, "sAwardMark");
			_ds.Display(mAward, "mAward");
			_ds.Display(mTotalAward, "mTotalAward");
			_ds.Display(mExArgs, "mExArgs");
		}
	};
}
