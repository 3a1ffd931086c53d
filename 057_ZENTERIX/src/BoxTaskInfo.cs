/*
 * Describes one task slot of the treasure box as a JCE struct nested inside GetUserBoxInfoRsp: its
 * state, the reward item type and count, and the reward level. Both WriteTo and ReadFrom use tags
 * 0 to 3 in field order, and Display prints the four values by name.
 */
namespace ZENTERIX
{
	using System.Text;
	using Wup.Jce;
	
	public sealed class BoxTaskInfo : Wup.Jce.JceStruct 
	{

		private int _iStat = 0;
		public int iStat
		{
			get
			{
				return _iStat;
			}
			set
			{
				_iStat = value;
			}
		}

		private int _iItemType = 0;
		public int iItemType
		{
			get
			{
				return _iItemType;
			}
			set
			{
				_iItemType = value;
			}
		}

		private int _iItemCount = 0;
		public int iItemCount
		{
			get
			{
				return _iItemCount;
			}
			set
			{
				_iItemCount = value;
			}
		}

		private int _iRewardLevel = 0;
		public int iRewardLevel
		{
			get
			{
				return _iRewardLevel;
			}
			set
			{
				_iRewardLevel = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os) 
		{
			_os.Write(iStat, 0);
			_os.Write(iItemType, 1);
			_os.Write(iItemCount, 2);
			_os.Write(iRewardLevel, 3);
		}
		
		/// <summary>
		/// All four tags are read as optional, with each int field starting at 0 before it is
		/// overwritten.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			iStat = _is.Read(iStat, 0, false);
			iItemType = _is.Read(iItemType, 1, false);
			iItemCount = _is.Read(iItemCount, 2, false);
			iRewardLevel = _is.Read(iRewardLevel, 3, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iStat, "iStat");
			_ds.Display(iItemType, "iItemType");
			_ds.Display(iItemCount, "iItemCount");
			_ds.Display(iRewardLevel, "iRewardLevel");
		}
	}
}
