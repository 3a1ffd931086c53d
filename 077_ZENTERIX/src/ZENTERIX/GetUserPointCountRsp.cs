/*
 * Carries a return code and three long values under tags 0 to 3. WriteTo and ReadFrom must list
 * the fields with identical tags, and Display echoes them in the same order. The backing fields
 * start at zero, so a decoded message that omits a tag reports 0 for it.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserPointCountRsp</summary>
	public sealed class GetUserPointCountRsp : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>iRetCode</summary>
		public int iRetCode
		{
			get => _iRetCode;
			set => _iRetCode = value;
		}
		/// <summary>lPointCount</summary>
		public long lPointCount
		{
			get => _lPointCount;
			set => _lPointCount = value;
		}
		/// <summary>lRecentExpireCount</summary>
		public long lRecentExpireCount
		{
			get => _lRecentExpireCount;
			set => _lRecentExpireCount = value;
		}
		/// <summary>lRecentExpireTime</summary>
		public long lRecentExpireTime
		{
			get => _lRecentExpireTime;
			set => _lRecentExpireTime = value;
		}
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// The writes follow tags 0 to 3 in ascending order, which matches the ascending reads in
		/// ReadFrom.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iRetCode, 0);
			_os.Write(lPointCount, 1);
			_os.Write(lRecentExpireCount, 2);
			_os.Write(lRecentExpireTime, 3);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// All reads are optional. An empty stream therefore yields a response whose fields
			// keep their prior values, which is zero for a new instance.
			this.iRetCode = _is.Read(iRetCode, 0, false);
			this.lPointCount = _is.Read(lPointCount, 1, false);
			this.lRecentExpireCount = _is.Read(lRecentExpireCount, 2, false);
			this.lRecentExpireTime = _is.Read(lRecentExpireTime, 3, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRetCode, "iRetCode");
			_ds.Display(lPointCount, "lPointCount");
			_ds.Display(lRecentExpireCount, "lRecentExpireCount");
			_ds.Display(lRecentExpireTime, "lRecentExpireTime");
		}
		#endregion
		#region Field
		private int _iRetCode = default(int);
		private long _lPointCount = default(long);
		private long _lRecentExpireCount = default(long);
		private long _lRecentExpireTime = default(long);
		#endregion
	}
}
