/*
 * Jce response that groups four nested H5 activity records (vertical, horizontal, face and
 * live-helper) with a flag, three long ids, a fifth nested record, a name and an activity id, at
 * tags 0 through 10. The backing fields are declared in a different order from the properties, but
 * the tag numbers, not declaration order, fix the wire layout. ReadFrom mirrors WriteTo tag for
 * tag, and Display follows the same sequence.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ActivityInfoRsp: JceStruct
{
	private string _sName = "";
	
	private int _iClearFlag = 0;
	
	private long _lPid = 0L;
	
	private long _lTid = 0L;
	
	private long _lSid = 0L;
	
	private long _lActId = 0L;

	public H5ActivityVerticalInfo tVInfo { get; set; }

	public H5ActivityHorizontalInfo tHInfo { get; set; }

	public H5ActivityFaceInfo tFaceInfo { get; set; }

	public H5ActivityLiveHelperInfo tHelperInfo { get; set; }

	public int iClearFlag
	{
		get
		{
			return _iClearFlag;
		}
		set
		{
			_iClearFlag = value;
		}
	}

	public long lPid
	{
		get
		{
			return _lPid;
		}
		set
		{
			_lPid = value;
		}
	}

	public long lTid
	{
		get
		{
			return _lTid;
		}
		set
		{
			_lTid = value;
		}
	}

	public long lSid
	{
		get
		{
			return _lSid;
		}
		set
		{
			_lSid = value;
		}
	}

	public H5ActivityAddCommonInfo tAddInfo { get; set; }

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

	public long lActId
	{
		get
		{
			return _lActId;
		}
		set
		{
			_lActId = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		// Nested records are cast to JceStruct so that Write's struct overload encodes each one at
		// its tag.
		_os.Write((JceStruct)tVInfo, 0);
		_os.Write((JceStruct)tHInfo, 1);
		_os.Write((JceStruct)tFaceInfo, 2);
		_os.Write((JceStruct)tHelperInfo, 3);
		_os.Write(iClearFlag, 4);
		_os.Write(lPid, 5);
		_os.Write(lTid, 6);
		_os.Write(lSid, 7);
		_os.Write((JceStruct)tAddInfo, 8);
		_os.Write(sName, 9, true);
		_os.Write(lActId, 10);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Each nested read passes the current reference as the fallback with required false, so an
		// absent tag keeps whatever object, or null, was already there.
		tVInfo = (H5ActivityVerticalInfo)_is.Read<H5ActivityVerticalInfo>(tVInfo, 0, false);
		tHInfo = (H5ActivityHorizontalInfo)_is.Read<H5ActivityHorizontalInfo>(tHInfo, 1, false);
		tFaceInfo = (H5ActivityFaceInfo)_is.Read<H5ActivityFaceInfo>(tFaceInfo, 2, false);
		tHelperInfo = (H5ActivityLiveHelperInfo)_is.Read<H5ActivityLiveHelperInfo>(tHelperInfo, 3, false);
		iClearFlag = _is.Read(iClearFlag, 4, false);
		lPid = _is.Read(lPid, 5, false);
		lTid = _is.Read(lTid, 6, false);
		lSid = _is.Read(lSid, 7, false);
		tAddInfo = (H5ActivityAddCommonInfo)_is.Read<H5ActivityAddCommonInfo>(tAddInfo, 8, false);
		sName = _is.Read(sName, 9, false);
		// lActId uses the highest tag, 10. Any new field needs an unused tag, and that tag must be
		// the same on the write side and the read side.
		lActId = _is.Read(lActId, 10, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<H5ActivityVerticalInfo>(tVInfo, "tVInfo");
		_ds.Display<H5ActivityHorizontalInfo>(tHInfo, "tHInfo");
		_ds.Display<H5ActivityFaceInfo>(tFaceInfo, "tFaceInfo");
		_ds.Display<H5ActivityLiveHelperInfo>(tHelperInfo, "tHelperInfo");
		_ds.Display(iClearFlag, "iClearFlag");
		_ds.Display(lPid, "lPid");
		_ds.Display(lTid, "lTid");
		_ds.Display(lSid, "lSid");
		_ds.Display<H5ActivityAddCommonInfo>(tAddInfo, "tAddInfo");
		_ds.Display(sName, "sName");
		_ds.Display(lActId, "lActId");
	}
}
}
