using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 发布组队邀请（客户端请求，yyapi发包）
	/// </summary>
	public sealed class PublishOrderInvitationReq : JceStruct
	{
		/// <summary>
		/// 操作人
		/// <br>required: true</br>
		/// </summary>
		public UserId tId { get; set; }

		/// <summary>
		/// 陪玩用户id
		/// 字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private long _lPresenterUid;

		/// <summary>
		/// 用户id
		/// 字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private long _lCustomerUid;

		/// <summary>
		/// 组队需求
		/// 字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		public AccompanyOrderRequirement tRequirement { get; set; }

		/// <summary>
		/// 陪玩用户id
		/// </summary>
		public long lPresenterUid
		{
			get => _lPresenterUid;
			set => _lPresenterUid = value;
		}

		/// <summary>
		/// 用户id
		/// </summary>
		public long lCustomerUid
		{
			get => _lCustomerUid;
			set => _lCustomerUid = value;
		}

		/// <summary>
		/// The operator tId takes tag 0, so the user ids sit at tags 1 and 2 here, not 0 and 1 as
		/// in OrderInvitationInfo. Tags are not shared between the types.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lPresenterUid, 1);
			_os.Write(lCustomerUid, 2);
			_os.Write(tRequirement, 3);
		}

		/// <summary>
		/// tId and tRequirement are null on a new instance, and optional reads leave them unchanged
		/// when their tags are absent.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			lPresenterUid = _is.Read(lPresenterUid, 1, false);
			lCustomerUid = _is.Read(lCustomerUid, 2, false);
			tRequirement = (AccompanyOrderRequirement)_is.Read(tRequirement, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var d = new JceDisplayer(_os, _level);
			d.Display(tId, "tId");
			d.Display(lPresenterUid, "lPresenterUid");
			d.Display(lCustomerUid, "lCustomerUid");
			d.Display(tRequirement, "tRequirement");
		}
	}
}
