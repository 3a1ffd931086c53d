/*
 * Holds a response as a JCE struct. It carries a list of GuardianScoreRankItem, a map from int to
 * long, a nested UserGuardianRankInfo, two strings, an int and a list of UserGuardianRankTotal.
 * The tags jump from 5 to 7, and no field uses tag 6. WriteTo, ReadFrom and Display all follow the
 * same order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardianScoreRankPanelRsp : JceStruct
	{
		private long _lPid;

		private string _sAvatarUrl = "";

		private string _sNickName = "";

		private int _iOnlineRank;

		/// <summary>
		/// Tag 0 holds a list of GuardianScoreRankItem values, each with its own tags 0 to 12
		/// nested inside this one.
		/// </summary>
		public List<GuardianScoreRankItem> vRankItem
		{
			get;
			set;
		}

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

		/// <summary>
		/// Map sent as tag 2. It has no initializer, so it starts as null, like the other
		/// collection and struct properties.
		/// </summary>
		public Dictionary<int, long> mGuardType2TotalCount
		{
			get;
			set;
		}

		public UserGuardianRankInfo tUserInfo
		{
			get;
			set;
		}

		public string sAvatarUrl
		{
			get
			{
				return _sAvatarUrl;
			}
			set
			{
				_sAvatarUrl = value;
			}
		}

		public string sNickName
		{
			get
			{
				return _sNickName;
			}
			set
			{
				_sNickName = value;
			}
		}

		public int iOnlineRank
		{
			get
			{
				return _iOnlineRank;
			}
			set
			{
				_iOnlineRank = value;
			}
		}

		public List<UserGuardianRankTotal> vGuardTotal
		{
			get;
			set;
		}

		/// <summary>
		/// The casts pick the stream overloads: object for the two lists, IDictionary for the map
		/// and JceStruct for the nested info. Only the strings carry require: true.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vRankItem, 0);
			_os.Write(lPid, 1);
			// The IDictionary cast routes the Dictionary<int, long> through the map overload.
			_os.Write((IDictionary)mGuardType2TotalCount, 2);
			_os.Write((JceStruct)tUserInfo, 3);
			_os.Write(sAvatarUrl, 4, require: true);
			_os.Write(sNickName, 5, require: true);
			// Tag 6 is skipped here and in ReadFrom. iOnlineRank and vGuardTotal must stay on tags
			// 7 and 8 to match peers.
			_os.Write(iOnlineRank, 7);
			_os.Write((object)vGuardTotal, 8);
		}

		/// <summary>
		/// Reads the same tags as WriteTo, including the gap at 6. Each collection or struct result
		/// comes back from a generic read and is cast through object to its declared type.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			vRankItem = (List<GuardianScoreRankItem>)(object)_is.Read<List<GuardianScoreRankItem>>(vRankItem, 0, require: false);
			lPid = _is.Read(lPid, 1, require: false);
			mGuardType2TotalCount = (Dictionary<int, long>)(object)_is.Read<Dictionary<int, long>>(mGuardType2TotalCount, 2, require: false);
			tUserInfo = (UserGuardianRankInfo)(object)_is.Read<UserGuardianRankInfo>(tUserInfo, 3, require: false);
			sAvatarUrl = _is.Read(sAvatarUrl, 4, require: false);
			sNickName = _is.Read(sNickName, 5, require: false);
			iOnlineRank = _is.Read(iOnlineRank, 7, require: false);
			vGuardTotal = (List<UserGuardianRankTotal>)(object)_is.Read<List<UserGuardianRankTotal>>(vGuardTotal, 8, require: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<GuardianScoreRankItem>(vRankItem, "vRankItem");
			jceDisplayer.Display(lPid, "lPid");
			jceDisplayer.Display<int, long>(mGuardType2TotalCount, "mGuardType2TotalCount");
			jceDisplayer.Display<UserGuardianRankInfo>(tUserInfo, "tUserInfo");
			jceDisplayer.Display(sAvatarUrl, "sAvatarUrl");
			jceDisplayer.Display(sNickName, "sNickName");
			jceDisplayer.Display(iOnlineRank, "iOnlineRank");
			jceDisplayer.Display<UserGuardianRankTotal>(vGuardTotal, "vGuardTotal");
		}
	}
}
