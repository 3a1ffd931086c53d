/*
 * Response with what a client needs to show a reward-pool preview: a message, icon and pool image
 * URLs, a jump button's icon and link, and a list of identity values. WriteTo encodes the five
 * strings at tags 0 to 4 and the list at tag 5. ReadFrom decodes them from the same tags, and
 * Display prints them under their property names.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///保底抽奖奖池预览响应
	/// </summary>
	public sealed class GetBoxLotteryRewardPoolPreviewRsp : JceStruct
	{
		/// <summary>
		/// Every string backing field here starts as an empty string rather than null. A decoded
		/// instance missing any of tags 0 to 4 still hands callers non-null strings.
		/// </summary>
		private string _sMessage = "";
		/// <summary>
		///提示文案
		/// </summary>
		public string sMessage
		{
			get
			{
				return _sMessage;
			}
			set
			{
				_sMessage = value;
			}
		}
		private string _sIconUrl = "";
		/// <summary>
		///icon url
		/// </summary>
		public string sIconUrl
		{
			get
			{
				return _sIconUrl;
			}
			set
			{
				_sIconUrl = value;
			}
		}
		private string _sPoolImageUrl = "";
		/// <summary>
		///保底奖池图片
		/// </summary>
		public string sPoolImageUrl
		{
			get
			{
				return _sPoolImageUrl;
			}
			set
			{
				_sPoolImageUrl = value;
			}
		}
		private string _sButtonIconUrl = "";
		/// <summary>
		///聚合页跳转按钮icon
		/// </summary>
		public string sButtonIconUrl
		{
			get
			{
				return _sButtonIconUrl;
			}
			set
			{
				_sButtonIconUrl = value;
			}
		}
		private string _sButtonJumpUrl = "";
		/// <summary>
		///聚合页跳转按钮链接
		/// </summary>
		public string sButtonJumpUrl
		{
			get
			{
				return _sButtonJumpUrl;
			}
			set
			{
				_sButtonJumpUrl = value;
			}
		}
		/// <summary>
		///保底奖池身份
		/// </summary>
		public List<int> vIdentity
		{
			get;
			set;
		} = null;

		/// <summary>
		/// Renumbering a tag here without doing the same in ReadFrom would make each side read the
		/// wrong field.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMessage, 0, true);
			_os.Write(sIconUrl, 1, true);
			_os.Write(sPoolImageUrl, 2, true);
			_os.Write(sButtonIconUrl, 3, true);
			_os.Write(sButtonJumpUrl, 4, true);
			_os.Write(vIdentity, 5);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			sMessage = _is.Read(sMessage, 0, false);
			sIconUrl = _is.Read(sIconUrl, 1, false);
			sPoolImageUrl = _is.Read(sPoolImageUrl, 2, false);
			sButtonIconUrl = _is.Read(sButtonIconUrl, 3, false);
			sButtonJumpUrl = _is.Read(sButtonJumpUrl, 4, false);
			// vIdentity defaults to null, so when tag 5 is absent the list stays null rather than
			// empty, and callers must check before iterating.
			vIdentity = (List<int>)_is.Read(vIdentity, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
			_ds.Display(sIconUrl, "sIconUrl");
			_ds.Display(sPoolImageUrl, "sPoolImageUrl");
			_ds.Display(sButtonIconUrl, "sButtonIconUrl");
			_ds.Display(sButtonJumpUrl, "sButtonJumpUrl");
			_ds.Display(vIdentity, "vIdentity");
		}
	};
}
