/*
 * Serializes a six-field Jce notice: a string at tag 0, a long at tag 1, an int at tag 2, a list
 * of longs at tag 3, another int at tag 4 and a string at tag 5. ReadFrom mirrors WriteTo tag for
 * tag, and Display appends each field by name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	
	public sealed class JoinSplitScreenNotice : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sSplitScreenId, 0, true);
			_os.Write(lPid, 1);
			_os.Write(iSplitType, 2);
			_os.Write(vJoinPid, 3);
			_os.Write(iRandomDelay, 4);
			_os.Write(sMsg, 5, true);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			sSplitScreenId = _is.Read(sSplitScreenId, 0, false);
			lPid = _is.Read(lPid, 1, false);
			iSplitType = _is.Read(iSplitType, 2, false);
			// The list comes back from Read as object and is cast to List<long>. vJoinPid has no
			// initializer, so it is null before ReadFrom runs or a setter assigns it.
			vJoinPid = (List<System.Int64>)_is.Read(vJoinPid, 3, false);
			iRandomDelay = _is.Read(iRandomDelay, 4, false);
			sMsg = _is.Read(sMsg, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sSplitScreenId, "sSplitScreenId");
			_ds.Display(lPid, "lPid");
			_ds.Display(iSplitType, "iSplitType");
			_ds.Display(vJoinPid, "vJoinPid");
			_ds.Display(iRandomDelay, "iRandomDelay");
			_ds.Display(sMsg, "sMsg");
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
		public List<long> vJoinPid
		{
			get;
			set;
		}

		private int _iRandomDelay = 0;
		public int iRandomDelay
		{
			get { return _iRandomDelay; }
			set { _iRandomDelay = value; }
		}

		private string _sMsg = "";
		public string sMsg
		{
			get { return _sMsg; }
			set { _sMsg = value; }
		}
		#endregion
	}
}
