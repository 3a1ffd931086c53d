  /*
   * Defines three JCE structs for a slot query by presenter. The request carries presenterUid,
   * gameId, platform, userId and traceId. The response carries code, message and a list of
   * SlotData, and SlotData holds a slot code, a count, an initial unit id and an env string map.
   * In each struct WriteTo emits the fields by tag number, ReadFrom reads the same tag numbers
   * back, and Display prints them by name. A tag changed in WriteTo must change in ReadFrom too,
   * or peers will decode the wrong field.
   */
  using System;
using System.Collections.Generic;
using System.Text;

namespace AdTimeServer
{
	#region 原JCE命名空间 AdTimeServer

	public sealed class QuerySlotByPresenterReq : Wup.Jce.JceStruct
	{
		private Int64 _presenterUid = 0;
		private string _gameId = "";
		private Int32 _platform = 0;
		private string _traceId = "";
		public Int64 presenterUid
		{
			get { return this._presenterUid; }
			set { this._presenterUid = value; }
		}
		public string gameId
		{
			get { return this._gameId; }
			set { this._gameId = value; }
		}
		public Int32 platform
		{
			get { return this._platform; }
			set { this._platform = value; }
		}
		/// <summary>
		/// Has no initializer, so userId starts null. It is the only field of this struct without a
		/// non-null default, and it is written at tag 3 as a nested struct.
		/// </summary>
		public ZENTERIX.UserId userId { get; set; }
        public string traceId
		{
			get { return this._traceId; }
			set { this._traceId = value; }
		}


		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.presenterUid, 0);
			_os.Write(this.gameId, 1, true);
			_os.Write(this.platform, 2);
			_os.Write(this.userId, 3);
			_os.Write(this.traceId, 4, true);

		}

		/// <summary>
		/// Each read passes the current value with false, so a tag missing from the input keeps
		/// that value: 0, an empty string, or null for userId.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.presenterUid = _is.Read(this.presenterUid, 0, false);
			this.gameId = _is.ReadString(this.gameId, 1, false);
			this.platform = _is.Read(this.platform, 2, false);
			this.userId = _is.Read(this.userId, 3, false);
			this.traceId = _is.ReadString(this.traceId, 4, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.presenterUid, "presenterUid");
			_ds.Display(this.gameId, "gameId");
			_ds.Display(this.platform, "platform");
			_ds.Display(this.userId, "userId");
			_ds.Display(this.traceId, "traceId");

		}
	}

	public sealed class QuerySlotByPresenterRsp : Wup.Jce.JceStruct
	{
		private Int32 _code = 0;
		private string _message = "";
		public Int32 code
		{
			get { return this._code; }
			set { this._code = value; }
		}
		public string message
		{
			get { return this._message; }
			set { this._message = value; }
		}
		/// <summary>
		/// Defaults to null, not an empty list, so code that reads datas after decoding should
		/// allow for null as well as for an empty list.
		/// </summary>
		public List<SlotData> datas { get; set; } = null;


		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.code, 0);
			_os.Write(this.message, 1, true);
			_os.Write(this.datas, 2);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.code = _is.Read(this.code, 0, false);
			this.message = _is.ReadString(this.message, 1, false);
			this.datas = _is.Read(this.datas, 2, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.code, "code");
			_ds.Display(this.message, "message");
			_ds.Display(this.datas, "datas");

		}
	}

	/// <summary>
	/// Element type of QuerySlotByPresenterRsp.datas. slotCode takes tag 0 here, and the backing
	/// fields are declared in a different order from their tags.
	/// </summary>
	public sealed class SlotData : Wup.Jce.JceStruct
	{
		private Int32 _slotCnt = 0;
		private Int64 _initShowUnitId = 0;
		private string _slotCode = "";
		public string slotCode
		{
			get { return this._slotCode; }
			set { this._slotCode = value; }
		}
		public Int32 slotCnt
		{
			get { return this._slotCnt; }
			set { this._slotCnt = value; }
		}
		public Int64 initShowUnitId
		{
			get { return this._initShowUnitId; }
			set { this._initShowUnitId = value; }
		}
		/// <summary>
		/// Null by default like datas, so a null map and an empty map are distinct states.
		/// </summary>
		public Dictionary<string, string> env { get; set; } = null;


		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.slotCode, 0, true);
			_os.Write(this.slotCnt, 1);
			_os.Write(this.initShowUnitId, 2);
			_os.Write(this.env, 3);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.slotCode = _is.ReadString(this.slotCode, 0, false);
			this.slotCnt = _is.Read(this.slotCnt, 1, false);
			this.initShowUnitId = _is.Read(this.initShowUnitId, 2, false);
			this.env = _is.Read(this.env, 3, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.slotCode, "slotCode");
			_ds.Display(this.slotCnt, "slotCnt");
			_ds.Display(this.initShowUnitId, "initShowUnitId");
			_ds.Display(this.env, "env");

		}
	}

    #endregion

}
