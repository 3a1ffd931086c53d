/*
 * Describes a record of twelve tagged Jce fields at tags 0 to 11: three longs, five strings and
 * four ints. WriteTo serializes them in ascending tag order, and ReadFrom reads each one back by
 * its tag with the required flag off, so a missing tag leaves that property at the value passed
 * in. Display appends each field under its property name through JceDisplayer. Every field is a
 * number or a string initialized to "", so a new instance starts with no nulls.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class GuildBaseInfo : Wup.Jce.JceStruct
	{
		#region JceStructV3
		/// <summary>
		/// Tags 0 to 11 are the wire layout. Renumbering one here without the same change in
		/// ReadFrom and at the other end would put data into the wrong property.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(lGuildId, 0);
			_os.Write(lGuildNo, 1);
			_os.Write(lOwnerId, 2);
			_os.Write(sName, 3, true);
			_os.Write(sLogo, 4, true);
			_os.Write(sDesc, 5, true);
			_os.Write(sCreateTime, 6, true);
			_os.Write(iSignNum, 7);
			_os.Write(iSignMax, 8);
			_os.Write(iGuildType, 9);
			_os.Write(sTag, 10, true);
			_os.Write(iGuildTypeBits, 11);
		}
		/// <summary>
		/// Reading into a fresh instance means any absent tag keeps its initializer value: 0 for
		/// the numbers and "" for the strings.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			lGuildId = _is.Read(lGuildId, 0, false);
			lGuildNo = _is.Read(lGuildNo, 1, false);
			lOwnerId = _is.Read(lOwnerId, 2, false);
			sName = _is.Read(sName, 3, false);
			sLogo = _is.Read(sLogo, 4, false);
			sDesc = _is.Read(sDesc, 5, false);
			sCreateTime = _is.Read(sCreateTime, 6, false);
			iSignNum = _is.Read(iSignNum, 7, false);
			iSignMax = _is.Read(iSignMax, 8, false);
			iGuildType = _is.Read(iGuildType, 9, false);
			sTag = _is.Read(sTag, 10, false);
			iGuildTypeBits = _is.Read(iGuildTypeBits, 11, false);
		}
		/// <summary>
		/// Output follows the tag order, so a logged dump lists the fields in the same sequence in
		/// which WriteTo emits them.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lGuildId, "lGuildId");
			_ds.Display(lGuildNo, "lGuildNo");
			_ds.Display(lOwnerId, "lOwnerId");
			_ds.Display(sName, "sName");
			_ds.Display(sLogo, "sLogo");
			_ds.Display(sDesc, "sDesc");
			_ds.Display(sCreateTime, "sCreateTime");
			_ds.Display(iSignNum, "iSignNum");
			_ds.Display(iSignMax, "iSignMax");
			_ds.Display(iGuildType, "iGuildType");
			_ds.Display(sTag, "sTag");
			_ds.Display(iGuildTypeBits, "iGuildTypeBits");
		}
		#endregion

		#region Properties
		private long _lGuildId = 0;
		public long lGuildId
		{
			get { return _lGuildId; }
			set { _lGuildId = value; }
		}

		private long _lGuildNo = 0;
		public long lGuildNo
		{
			get { return _lGuildNo; }
			set { _lGuildNo = value; }
		}

		private long _lOwnerId = 0;
		public long lOwnerId
		{
			get { return _lOwnerId; }
			set { _lOwnerId = value; }
		}

		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}

		private string _sLogo = "";
		public string sLogo
		{
			get { return _sLogo; }
			set { _sLogo = value; }
		}

		private string _sDesc = "";
		public string sDesc
		{
			get { return _sDesc; }
			set { _sDesc = value; }
		}

		private string _sCreateTime = "";
		public string sCreateTime
		{
			get { return _sCreateTime; }
			set { _sCreateTime = value; }
		}

		private int _iSignNum = 0;
		public int iSignNum
		{
			get { return _iSignNum; }
			set { _iSignNum = value; }
		}

		private int _iSignMax = 0;
		public int iSignMax
		{
			get { return _iSignMax; }
			set { _iSignMax = value; }
		}

		private int _iGuildType = 0;
		public int iGuildType
		{
			get { return _iGuildType; }
			set { _iGuildType = value; }
		}

		private string _sTag = "";
		public string sTag
		{
			get { return _sTag; }
			set { _sTag = value; }
		}

		private int _iGuildTypeBits = 0;
		public int iGuildTypeBits
		{
			get { return _iGuildTypeBits; }
			set { _iGuildTypeBits = value; }
		}
		#endregion
	}
}
