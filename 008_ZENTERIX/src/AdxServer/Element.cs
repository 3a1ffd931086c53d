/*
 * A struct of sixteen fields at tags 1 through 16, with no field on tag 0, referenced by
 * RetMiniProgram at tag 20. WriteTo, ReadFrom and Display share the same order. The tag numbers,
 * not the property order, must stay aligned with whatever writes or reads this stream on the other
 * side.
 */
using Wup.Jce;
using System.Text;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class Element : JceStruct
{
	public string id { get { return _id; } set { _id = value; } }
	/// <summary>
	/// type is the only auto-property here, so it has no backing field in the list below; like the
	/// other ints, it starts at 0.
	/// </summary>
	public int type { get; set; }
	public int closeSec { get { return _closeSec; } set { _closeSec = value; } }
	public int showSec { get { return _showSec; } set { _showSec = value; } }
	public string imageUrl { get { return _imageUrl; } set { _imageUrl = value; } }
	public string videoUrl { get { return _videoUrl; } set { _videoUrl = value; } }
	public int videoDuration { get { return _videoDuration; } set { _videoDuration = value; } }
	public string iconUrl { get { return _iconUrl; } set { _iconUrl = value; } }
	public string brand { get { return _brand; } set { _brand = value; } }
	public string description { get { return _description; } set { _description = value; } }
	public string actionTxt { get { return _actionTxt; } set { _actionTxt = value; } }
	public long elementId { get { return _elementId; } set { _elementId = value; } }
	public int elementType { get { return _elementType; } set { _elementType = value; } }
	public long vid { get { return _vid; } set { _vid = value; } }
	public string firstFrameUrl { get { return _firstFrameUrl; } set { _firstFrameUrl = value; } }
	public string transferVideoUrl { get { return _transferVideoUrl; } set { _transferVideoUrl = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	// Numbering starts at 1, so shifting these tags down by one to begin at 0 would misalign every
	// field against ReadFrom and against existing streams.
	_os.Write(id, 1, true);
	_os.Write(type, 2);
	_os.Write(closeSec, 3);
	_os.Write(showSec, 4);
	_os.Write(imageUrl, 5, true);
	_os.Write(videoUrl, 6, true);
	_os.Write(videoDuration, 7);
	_os.Write(iconUrl, 8, true);
	_os.Write(brand, 9, true);
	_os.Write(description, 10, true);
	_os.Write(actionTxt, 11, true);
	// elementId at tag 12 and vid at tag 14 are longs and go through the long overload, while the
	// remaining numbers are ints.
	_os.Write(elementId, 12);
	_os.Write(elementType, 13);
	_os.Write(vid, 14);
	_os.Write(firstFrameUrl, 15, true);
	_os.Write(transferVideoUrl, 16, true);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	// Each Read uses the current value as its fallback, so a stream carrying only tags 1 and 2
	// leaves every URL and text field as "" and every number as 0.
	id = _is.Read(id, 1, false);
	type = _is.Read(type, 2, false);
	closeSec = _is.Read(closeSec, 3, false);
	showSec = _is.Read(showSec, 4, false);
	imageUrl = _is.Read(imageUrl, 5, false);
	videoUrl = _is.Read(videoUrl, 6, false);
	videoDuration = _is.Read(videoDuration, 7, false);
	iconUrl = _is.Read(iconUrl, 8, false);
	brand = _is.Read(brand, 9, false);
	description = _is.Read(description, 10, false);
	actionTxt = _is.Read(actionTxt, 11, false);
	elementId = _is.Read(elementId, 12, false);
	elementType = _is.Read(elementType, 13, false);
	vid = _is.Read(vid, 14, false);
	firstFrameUrl = _is.Read(firstFrameUrl, 15, false);
	transferVideoUrl = _is.Read(transferVideoUrl, 16, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(id, "id");
		_ds.Display(type, "type");
		_ds.Display(closeSec, "closeSec");
		_ds.Display(showSec, "showSec");
		_ds.Display(imageUrl, "imageUrl");
		_ds.Display(videoUrl, "videoUrl");
		_ds.Display(videoDuration, "videoDuration");
		_ds.Display(iconUrl, "iconUrl");
		_ds.Display(brand, "brand");
		_ds.Display(description, "description");
		_ds.Display(actionTxt, "actionTxt");
		_ds.Display(elementId, "elementId");
		_ds.Display(elementType, "elementType");
		_ds.Display(vid, "vid");
		_ds.Display(firstFrameUrl, "firstFrameUrl");
		_ds.Display(transferVideoUrl, "transferVideoUrl");
}
	/// <summary>
	/// The strings start as "", so Display and callers never see null for them, even on an Element
	/// that was never read.
	/// </summary>
	private string _id = "";
	private int _closeSec;
	private int _showSec;
	private string _imageUrl = "";
	private string _videoUrl = "";
	private int _videoDuration;
	private string _iconUrl = "";
	private string _brand = "";
	private string _description = "";
	private string _actionTxt = "";
	private long _elementId;
	private int _elementType;
	private long _vid;
	private string _firstFrameUrl = "";
	private string _transferVideoUrl = "";
}

}
