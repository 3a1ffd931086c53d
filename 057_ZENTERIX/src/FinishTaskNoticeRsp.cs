/*
 * Holds the reply to a task-finished notice as a JCE struct: a response code under tag 0 and the
 * task id under tag 1, written, read and displayed in that order.
 */
namespace ZENTERIX
{
	using System.Text;
	using Wup.Jce;
	
	public sealed class FinishTaskNoticeRsp : Wup.Jce.JceStruct 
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

		public override void WriteTo(Wup.Jce.JceOutputStream _os) 
		{
			_os.Write(iRspCode, 0);
			_os.Write(iTaskId, 1);
		}
		
		/// <summary>
		/// Both tags are optional on read, and each value starts at 0.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			iRspCode = _is.Read(iRspCode, 0, false);
			iTaskId = _is.Read(iTaskId, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iRspCode, "iRspCode");
			_ds.Display(iTaskId, "iTaskId");
		}
	}
}
