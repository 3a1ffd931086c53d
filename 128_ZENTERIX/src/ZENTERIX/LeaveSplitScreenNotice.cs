/*
 * Serializes an eight-field Jce notice. Its tags 0 to 2 have the same types as in
 * JoinSplitScreenNotice (string, long, int), followed by a list of longs at tag 3, a string at tag
 * 4 and three ints at tags 5 to 7. In the join notice, tag 4 is an int and not a string, so the
 * two layouts are not interchangeable past tag 3. ReadFrom and Display walk the same tags in the
 * same order as WriteTo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	
	public sealed class LeaveSplitScreenNotice : Wup.Jce.JceStruct
	{
		#region JceStructV3
		/// <summary>
		/// Writes happen in ascending tags 0 to 7. A new field needs an unused tag above 7 so that
		/// existing tags keep their meaning.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sSplitScreenId, 0, true);
			_os.Write(lPid, 1);
			_os.Write(iSplitType, 2);
			_os.Write(vLeavePid, 3);
			_os.Write(sMsg, 4, true);
			_os.Write(iCloseFlag, 5);
			_os.Write(iDelay, 6);
			_os.Write(iRandomDelay, 7);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			sSplitScreenId = _is.Read(sSplitScreenId, 0, false);
			lPid = _is.Read(lPid, 1, false);
			iSplitType = _is.Read(iSplitType, 2, false);
			// A cast is needed because Read returns object for the list. vLeavePid starts null
			// until this read or a setter assigns it.
			vLeavePid = (List<System.Int64>)_is.Read(vLeavePid, 3, false);
			sMsg = _is.Read(sMsg, 4, false);
			iCloseFlag = _is.Read(iCloseFlag, 5, false);
			iDelay = _is.Read(iDelay, 6, false);
			iRandomDelay = _is.Read(iRandomDelay, 7, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sSplitScreenId, "sSplitScreenId");
			_ds.Display(lPid, "lPid");
			_ds.Display(iSplitType, "iSplitType");
			_ds.Display(vLeavePid, "vLeavePid");
			_ds.Display(sMsg, "sMsg");
			_ds.Display(iCloseFlag, "iCloseFlag");
			_ds.Display(iDelay, "iDelay");
			_ds.Display(iRandomDelay, "iRandomDelay");
		}
		#endregion

		#region Properties
		private string _sSplitScreenId = "";
		public string sSplitScreenId
		{
			get { return _sSplitScreenId; }
			set { _sSplitScreenId = value; }
		}

		private long _lPid = 0;
		public long lPid
		{
			get { return _lPid; }
			set { _lPid = value; }
		}

		private int _iSplitType = 0;
		public int iSplitType
		{
			get { return _iSplitType; }
			set { _iSplitType = value; }
		}
		public List<long> vLeavePid
		{
			get;
			set;
		}

		private string _sMsg = "";
		public string sMsg
		{
			get { return _sMsg; }
			set { _sMsg = value; }
		}

		private int _iCloseFlag = 0;
		public int iCloseFlag
		{
			get { return _iCloseFlag; }
			set { _iCloseFlag = value; }
		}

		/// <summary>
		/// iDelay and iRandomDelay are separate ints at tags 6 and 7. Nothing in this class relates
		/// or checks the two values.
		/// </summary>
		private int _iDelay = 0;
		public int iDelay
		{
			get { return _iDelay; }
			set { _iDelay = value; }
		}

		private int _iRandomDelay = 0;
		public int iRandomDelay
		{
			get { return _iRandomDelay; }
			set { _iRandomDelay = value; }
		}
		#endregion
	}
}
