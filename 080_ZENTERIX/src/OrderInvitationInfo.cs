using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 组队勿扰走马灯邀请信息
    /// </summary>
	public sealed class OrderInvitationInfo : JceStruct
	{
		/// <summary>
		/// 陪玩用户id
		/// 陪玩用户id
		/// 陪玩用户id-字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private long _lPresenterUid;

		/// <summary>
		/// 邀请人用户id
		/// 邀请人用户id
		/// 邀请人用户id-字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private long _lCustomerUid;

		/// <summary>
		/// 邀请人昵称
		/// 邀请人昵称
		/// 邀请人昵称-字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private string _sCustomerNick = "";

		/// <summary>
		/// 组队需求
		/// 组队需求
		/// 组队需求-字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		public AccompanyOrderRequirement tRequirement { get; set; }

		/// <summary>
		/// 陪玩昵称
		/// 陪玩昵称
		/// 陪玩昵称-字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private string _sPresenterNick = "";

		/// <summary>
		/// 陪玩头像
		/// 陪玩头像
		/// 陪玩头像-字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private string _sPresenterAvatar = "";

		/// <summary>
		/// 陪玩用户id
		/// </summary>
		public long lPresenterUid
		{
			get => _lPresenterUid;
			set => _lPresenterUid = value;
		}

		/// <summary>
		/// 邀请人用户id
		/// </summary>
		public long lCustomerUid
		{
			get => _lCustomerUid;
			set => _lCustomerUid = value;
		}

		/// <summary>
		/// 邀请人昵称
		/// </summary>
		public string sCustomerNick
		{
			get => _sCustomerNick;
			set => _sCustomerNick = value;
		}

		/// <summary>
		/// 陪玩昵称
		/// </summary>
		public string sPresenterNick
		{
			get => _sPresenterNick;
			set => _sPresenterNick = value;
		}

		/// <summary>
		/// 陪玩头像
		/// </summary>
		public string sPresenterAvatar
		{
			get => _sPresenterAvatar;
			set => _sPresenterAvatar = value;
		}

		/// <summary>
		/// Tags 0 to 5 are the wire contract for these fields. ReadFrom must pair each tag with the
		/// same field, and renumbering breaks existing peers.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lPresenterUid, 0);
			_os.Write(lCustomerUid, 1);
			_os.Write(sCustomerNick, 2, true);
			// tRequirement has no initializer, so it is null on a new instance until it is set or
			// read.
			_os.Write(tRequirement, 3);
			_os.Write(sPresenterNick, 4, true);
			_os.Write(sPresenterAvatar, 5, true);
		}

		/// <summary>
		/// All reads are optional: a missing tag keeps the value the instance already holds, so a
		/// reused instance can carry over old data.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lPresenterUid = _is.Read(lPresenterUid, 0, false);
			lCustomerUid = _is.Read(lCustomerUid, 1, false);
			sCustomerNick = _is.Read(sCustomerNick, 2, false);
			// A value of another type at tag 3 makes this cast throw InvalidCastException.
			tRequirement = (AccompanyOrderRequirement)_is.Read(tRequirement, 3, false);
			sPresenterNick = _is.Read(sPresenterNick, 4, false);
			sPresenterAvatar = _is.Read(sPresenterAvatar, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var d = new JceDisplayer(_os, _level);
			d.Display(lPresenterUid, "lPresenterUid");
			d.Display(lCustomerUid, "lCustomerUid");
			d.Display(sCustomerNick, "sCustomerNick");
			d.Display(tRequirement, "tRequirement");
			d.Display(sPresenterNick, "sPresenterNick");
			d.Display(sPresenterAvatar, "sPresenterAvatar");
		}
	}
}
