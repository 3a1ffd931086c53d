/*
 * Wraps one banner revenue task as a type code at tag 0, a byte payload at tag 1 and an identity
 * value at tag 2. vData is kept as raw bytes and not decoded here, the same pattern
 * LiveBoxPageModule uses.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///Banner区收益任务
	/// </summary>
	public sealed class LiveBoxRevenueBannerTask : JceStruct
	{
		private int _iType = 0;
		/// <summary>
		///任务类型：1-连续看广告任务；2-累计广告任务
		/// </summary>
		public int iType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}
		public List<byte> vData
		{
			get;
			set;
		} = null;

		/// <summary>
		/// Defaults to 0, the first identity listed below, so a task decoded without tag 2 reads as
		/// that identity.
		/// </summary>
		private int _iIdentity = 0;
		/// <summary>
		///身份，0为新手，1为推手达人
		/// </summary>
		public int iIdentity
		{
			get
			{
				return _iIdentity;
			}
			set
			{
				_iIdentity = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iType, 0);
			_os.Write(vData, 1);
			_os.Write(iIdentity, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			iType = _is.Read(iType, 0, false);
			vData = (List<byte>)_is.Read(vData, 1, false);
			iIdentity = _is.Read(iIdentity, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iType, "iType");
			_ds.Display(vData, "vData");
			_ds.Display(iIdentity, "iIdentity");
		}
	};
}
