/*
 * Returns the user's treasure-box state as a JCE struct: the user id, six nested BoxTaskInfo task
 * slots and the box level. WriteTo and ReadFrom share one tag map, and Display prints the fields
 * by name.
 */
namespace ZENTERIX
{
	using System.Text;
	using Wup.Jce;
	
	public sealed class GetUserBoxInfoRsp : Wup.Jce.JceStruct 
	{

		private long _lUid = 0;
		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}

		/// <summary>
		/// The six task slots have no initializer, so each is null until ReadFrom or a caller sets
		/// it.
		/// </summary>
		public BoxTaskInfo tTask1
		{
			get;set;
		}

		public BoxTaskInfo tTask2
		{
			get;set;
		}

		public BoxTaskInfo tTask3
		{
			get;set;
		}

		public BoxTaskInfo tTask4
		{
			get;set;
		}

		public BoxTaskInfo tTask5
		{
			get;set;
		}

		public BoxTaskInfo tTask6
		{
			get;set;
		}

		private int _iBoxLevel = 0;
		public int iBoxLevel
		{
			get
			{
				return _iBoxLevel;
			}
			set
			{
				_iBoxLevel = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os) 
		{
			_os.Write(lUid, 0);
			_os.Write(tTask1, 1);
			_os.Write(tTask2, 2);
			_os.Write(tTask3, 3);
			_os.Write(tTask4, 4);
			_os.Write(tTask5, 5);
			// The sixth task goes under tag 7 and the box level under tag 8, which leaves tag 6
			// unused. ReadFrom uses the same 7 and 8, so any change here must be made in both
			// methods and on the peer.
			_os.Write(tTask6, 7);
			_os.Write(iBoxLevel, 8);
		}
		
		public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			lUid = _is.Read(lUid, 0, false);
			tTask1 = _is.Read(tTask1, 1, false);
			tTask2 = _is.Read(tTask2, 2, false);
			tTask3 = _is.Read(tTask3, 3, false);
			tTask4 = _is.Read(tTask4, 4, false);
			tTask5 = _is.Read(tTask5, 5, false);
			tTask6 = _is.Read(tTask6, 7, false);
			iBoxLevel = _is.Read(iBoxLevel, 8, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(tTask1, "tTask1");
			_ds.Display(tTask2, "tTask2");
			_ds.Display(tTask3, "tTask3");
			_ds.Display(tTask4, "tTask4");
			_ds.Display(tTask5, "tTask5");
			_ds.Display(tTask6, "tTask6");
			_ds.Display(iBoxLevel, "iBoxLevel");
		}
	}
}
