/*
 * Describes one box reward as six Jce fields at tags 0 to 5: type, count, name, icon, source type
 * and source id. LiveBoxInfo holds a list of these in vAward, so each award is encoded inside a
 * box's encoding. WriteTo, ReadFrom and Display keep the same field order.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///宝箱奖品
	/// </summary>
	public sealed class LiveBoxAward : JceStruct
	{
		private int _iType = 0;
		/// <summary>
		///物品类型：1-道具；2-头像框；3-互动玩法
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
		private int _iCount = 0;
		/// <summary>
		///数量
		/// </summary>
		public int iCount
		{
			get
			{
				return _iCount;
			}
			set
			{
				_iCount = value;
			}
		}
		private string _sName = "";
		/// <summary>
		///名称
		/// </summary>
		public string sName
		{
			get
			{
				return _sName;
			}
			set
			{
				_sName = value;
			}
		}
		private string _sIcon = "";
		/// <summary>
		///图标URL
		/// </summary>
		public string sIcon
		{
			get
			{
				return _sIcon;
			}
			set
			{
				_sIcon = value;
			}
		}
		/// <summary>
		/// Defaults to 0, the first source kind listed below. An award decoded without tag 4
		/// therefore reads as source type 0.
		/// </summary>
		private int _iSourceType = 0;
		/// <summary>
		///来源类型，0-商城，1-宝箱
		/// </summary>
		public int iSourceType
		{
			get
			{
				return _iSourceType;
			}
			set
			{
				_iSourceType = value;
			}
		}
		private int _iSourceId = 0;
		/// <summary>
		///来源ID，如宝箱ID
		/// </summary>
		public int iSourceId
		{
			get
			{
				return _iSourceId;
			}
			set
			{
				_iSourceId = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iType, 0);
			_os.Write(iCount, 1);
			_os.Write(sName, 2, true);
			_os.Write(sIcon, 3, true);
			_os.Write(iSourceType, 4);
			_os.Write(iSourceId, 5);
		}
		/// <summary>
		/// A missing tag leaves its field at the fallback, so iCount stays 0 when tag 1 is absent.
		/// Callers showing counts should not assume a positive value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iType = _is.Read(iType, 0, false);
			iCount = _is.Read(iCount, 1, false);
			sName = _is.Read(sName, 2, false);
			sIcon = _is.Read(sIcon, 3, false);
			iSourceType = _is.Read(iSourceType, 4, false);
			iSourceId = _is.Read(iSourceId, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iType, "iType");
			_ds.Display(iCount, "iCount");
			_ds.Display(sName, "sName");
			_ds.Display(sIcon, "sIcon");
			_ds.Display(iSourceType, "iSourceType");
			_ds.Display(iSourceId, "iSourceId");
		}
	};
}
