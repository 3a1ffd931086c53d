/*
 * Carries a user id, a source int, a pid long and an ad SDK info string under tags 0 to 3. WriteTo
 * encodes them in that order, ReadFrom decodes the same tags back into the properties, and Display
 * appends each field by name to a StringBuilder at the given nesting level.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserLevelTaskListReq</summary>
	public sealed class GetUserLevelTaskListReq : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>tId</summary>
		public ZENTERIX.UserId tId { get; set; } = default(ZENTERIX.UserId);
		/// <summary>iSource</summary>
		public int iSource
		{
			get => _iSource;
			set => _iSource = value;
		}
		/// <summary>lPid</summary>
		public long lPid
		{
			get => _lPid;
			set => _lPid = value;
		}
		/// <summary>sAdSdkInfo</summary>
		public string sAdSdkInfo
		{
			get => _sAdSdkInfo;
			set => _sAdSdkInfo = value;
		}
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// The tags are the wire contract. Each one must match the tag used in ReadFrom and by the
		/// peer, so renumbering or reusing a tag makes older messages decode into the wrong fields.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(iSource, 1);
			_os.Write(lPid, 2);
			_os.Write(sAdSdkInfo, 3, true);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Every tag is read as optional, and the current property value is passed in. A tag
			// missing from the stream therefore leaves that value, such as 0 or "", unchanged.
			this.tId = _is.Read(tId, 0, false);
			this.iSource = _is.Read(iSource, 1, false);
			this.lPid = _is.Read(lPid, 2, false);
			this.sAdSdkInfo = _is.Read(sAdSdkInfo, 3, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(iSource, "iSource");
			_ds.Display(lPid, "lPid");
			_ds.Display(sAdSdkInfo, "sAdSdkInfo");
		}
		#endregion
		#region Field
		private int _iSource = default(int);
		private long _lPid = default(long);
		/// <summary>
		/// Starts as "" rather than null, so an unset request still carries a non-null string.
		/// </summary>
		private string _sAdSdkInfo = "";
		#endregion
	}
}
