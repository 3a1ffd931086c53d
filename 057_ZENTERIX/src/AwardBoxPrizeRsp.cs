/*
 * Holds the server's answer to a prize claim as a JCE struct: a response code, the task it refers
 * to, and the item type, count and reward level granted. WriteTo and ReadFrom use tags 0 to 4 in
 * field order, and Display writes each value with its name.
 */
namespace ZENTERIX
{
	using System.Text;
	using Wup.Jce;
	
	public sealed class AwardBoxPrizeRsp : Wup.Jce.JceStruct 
	{

		private int _iRspCode = 0;
		public int iRspCode
		{
			get
			{
				return _iRspCode;
			}
			set
			{
				_iRspCode = value;
			}
		}

		private int _iTaskId = 0;
		public int iTaskId
		{
			get
			{
				return _iTaskId;
			}
			set
			{
				_iTaskId = value;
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

		private int _iCount = 0;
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
			_os.Write(iRspCode, 0);
			_os.Write(iTaskId, 1);
			_os.Write(iItemType, 2);
			_os.Write(iCount, 3);
			_os.Write(iRewardLevel, 4);
		}
		
		/// <summary>
		/// Fields are read in the tag order WriteTo uses. Every tag is passed false, so none is
		/// marked required, and each value starts at 0 before decoding.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			iRspCode = _is.Read(iRspCode, 0, false);
			iTaskId = _is.Read(iTaskId, 1, false);
			iItemType = _is.Read(iItemType, 2, false);
			iCount = _is.Read(iCount, 3, false);
			iRewardLevel = _is.Read(iRewardLevel, 4, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iRspCode, "iRspCode");
			_ds.Display(iTaskId, "iTaskId");
			_ds.Display(iItemType, "iItemType");
			_ds.Display(iCount, "iCount");
			_ds.Display(iRewardLevel, "iRewardLevel");
		}
	}
}
