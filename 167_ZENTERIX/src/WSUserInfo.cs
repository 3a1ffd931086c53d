/*
 * A user record of eight fields written to and read from Jce streams, each under a fixed tag from
 * 0 to 7 in declaration order. WriteTo and ReadFrom must keep the same tag for each field, because
 * a value is found again only by its tag. Display prints the same eight fields in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSUserInfo: JceStruct
	{
		private long _lUid = 0L;
        /// <summary>
        /// App Qua里面的用户ID 或者是通过接口生成的匿名ID
        /// </summary>
		public long lUid
		{
			get { return _lUid;}
			set{ _lUid = value;}
		}
		
		/// <summary>
		/// This defaults to true, so a newly made record reads as anonymous until the value is set
		/// or read.
		/// </summary>
		private bool _bAnonymous = true;
        /// <summary>
        /// 用户类型
        /// </summary>
		public bool bAnonymous
		{
			get
			{ return _bAnonymous;}
			set
			{ _bAnonymous = value;}
		}
		
		/// <summary>
		/// The GUID and the token are strings that default to empty, not null.
		/// </summary>
		private string _sGuid = "";
        /// <summary>
        /// 设备guid，对于单独的sGuid可以认为是临时的登录
        /// </summary>
		public string sGuid
		{
			get
			{ return _sGuid;}
			set
			{ _sGuid = value;}
		}
		private string _sToken = "";
        /// <summary>
        /// Uid 归属的sGuid的AccessToken
        /// </summary>
		public string sToken
		{
			get
			{ return _sToken;}
			set
			{ _sToken = value;}
		}
		private long _lTid = 0L;
		public long lTid
		{
			get
			{return _lTid;}
			set
			{_lTid = value;}
		}
		private long _lSid = 0L;
		public long lSid
		{
			get
			{return _lSid;}
			set
			{_lSid = value;}
		}
		private long _lGroupId = 0L;
        /// <summary>
        /// 用户所在的物理组Id
        /// </summary>
		public long lGroupId
		{
			get
			{return _lGroupId;}
			set
			{_lGroupId = value;}
		}
		private long _lGroupType = 0L;
        /// <summary>
        /// 用户所在的物理组类型
        /// </summary>
		public long lGroupType
		{
			get
			{return _lGroupType;}
			set
			{_lGroupType = value;}
		}


		public override void WriteTo(JceOutputStream _os)
		{
			// These tags must stay in step with ReadFrom; a new field needs an unused tag number.
			_os.Write(lUid, 0);
			_os.Write(bAnonymous, 1);
			_os.Write(sGuid, 2, false);
			_os.Write(sToken, 3, false);
			_os.Write(lTid, 4);
			_os.Write(lSid, 5);
			_os.Write(lGroupId, 6);
			_os.Write(lGroupType, 7);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			// Each field is read by the tag it was written under, in the same order as WriteTo.
			lUid = _is.Read(lUid, 0, false);
			bAnonymous = _is.Read(bAnonymous, 1, false);
			sGuid = _is.Read(sGuid, 2, false);
			sToken = _is.Read(sToken, 3, false);
			lTid = _is.Read(lTid, 4, false);
			lSid = _is.Read(lSid, 5, false);
			lGroupId = _is.Read(lGroupId, 6, false);
			lGroupType = _is.Read(lGroupType, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, $"{nameof(lUid)}");
			_ds.Display(this.bAnonymous, $"{nameof(bAnonymous)}");
			_ds.Display(this.sGuid, $"{nameof(sGuid)}");
			_ds.Display(this.sToken, $"{nameof(sToken)}");
			_ds.Display(this.lTid, $"{nameof(lTid)}");
			_ds.Display(this.lSid, $"{nameof(lSid)}");
			_ds.Display(this.lGroupId, $"{nameof(lGroupId)}");
			_ds.Display(this.lGroupType, $"{nameof(lGroupType)}");
		}
	}
}
