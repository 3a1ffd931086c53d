/*
 * One mini program entry inside SlotMiniProgramList: twenty-one fields mapped one-to-one to tags 0
 * through 20, mixing strings, int sizes and counts, a string dictionary and a nested
 * AdxServer.Element. WriteTo, ReadFrom and Display walk the fields in the same tag order. A new
 * field needs a tag that none of the three methods already uses, and it must be added to all
 * three.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AD {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class RetMiniProgram : JceStruct
{
	public string id { get { return _id; } set { _id = value; } }
	public string name { get { return _name; } set { _name = value; } }
	public string logo { get { return _logo; } set { _logo = value; } }
	public string landingUrl { get { return _landingUrl; } set { _landingUrl = value; } }
	public string desc { get { return _desc; } set { _desc = value; } }
	public string image { get { return _image; } set { _image = value; } }
	public int imageWidth { get { return _imageWidth; } set { _imageWidth = value; } }
	public int imageHeight { get { return _imageHeight; } set { _imageHeight = value; } }
	public string video { get { return _video; } set { _video = value; } }
	public int videoWidth { get { return _videoWidth; } set { _videoWidth = value; } }
	public int videoHeight { get { return _videoHeight; } set { _videoHeight = value; } }
	public int videoDuration { get { return _videoDuration; } set { _videoDuration = value; } }
	public string source { get { return _source; } set { _source = value; } }
	public string sdkConf { get { return _sdkConf; } set { _sdkConf = value; } }
	public string uuid { get { return _uuid; } set { _uuid = value; } }
	/// <summary>
	/// extra and element are the only members without an initialised backing field, so they are
	/// null until set or read, unlike the string fields, which start as "".
	/// </summary>
	public Dictionary<string, string> extra { get; set; }
	public int imageMaterialShowRatio { get { return _imageMaterialShowRatio; } set { _imageMaterialShowRatio = value; } }
	public int videoMaterialShowRatio { get { return _videoMaterialShowRatio; } set { _videoMaterialShowRatio = value; } }
	public string traceid { get { return _traceid; } set { _traceid = value; } }
	public int templateId { get { return _templateId; } set { _templateId = value; } }
	public global::AdxServer.Element element { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	// Every string passes true as a third argument, while the ints at tags 6, 7, 9, 10, 11, 16, 17
	// and 19 and the dictionary and struct at 15 and 20 use the two-argument form. Changing any
	// tag here without the matching change in ReadFrom breaks the round trip.
	_os.Write(id, 0, true);
	_os.Write(name, 1, true);
	_os.Write(logo, 2, true);
	_os.Write(landingUrl, 3, true);
	_os.Write(desc, 4, true);
	_os.Write(image, 5, true);
	_os.Write(imageWidth, 6);
	_os.Write(imageHeight, 7);
	_os.Write(video, 8, true);
	_os.Write(videoWidth, 9);
	_os.Write(videoHeight, 10);
	_os.Write(videoDuration, 11);
	_os.Write(source, 12, true);
	_os.Write(sdkConf, 13, true);
	_os.Write(uuid, 14, true);
	_os.Write(extra, 15);
	_os.Write(imageMaterialShowRatio, 16);
	_os.Write(videoMaterialShowRatio, 17);
	_os.Write(traceid, 18, true);
	_os.Write(templateId, 19);
	_os.Write(element, 20);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	// With the required flag false, Read hands back the passed-in value when a tag is absent. On a
	// fresh object, a missing tag 8 therefore leaves video as "", and a missing tag 9 leaves
	// videoWidth as 0.
	id = _is.Read(id, 0, false);
	name = _is.Read(name, 1, false);
	logo = _is.Read(logo, 2, false);
	landingUrl = _is.Read(landingUrl, 3, false);
	desc = _is.Read(desc, 4, false);
	image = _is.Read(image, 5, false);
	imageWidth = _is.Read(imageWidth, 6, false);
	imageHeight = _is.Read(imageHeight, 7, false);
	video = _is.Read(video, 8, false);
	videoWidth = _is.Read(videoWidth, 9, false);
	videoHeight = _is.Read(videoHeight, 10, false);
	videoDuration = _is.Read(videoDuration, 11, false);
	source = _is.Read(source, 12, false);
	sdkConf = _is.Read(sdkConf, 13, false);
	uuid = _is.Read(uuid, 14, false);
	// The dictionary and, at tag 20, the nested struct come back through Read and are cast to
	// their property types; each stays null if its tag is missing and the property was never set.
	extra = (Dictionary<string, string>)_is.Read(extra, 15, false);
	imageMaterialShowRatio = _is.Read(imageMaterialShowRatio, 16, false);
	videoMaterialShowRatio = _is.Read(videoMaterialShowRatio, 17, false);
	traceid = _is.Read(traceid, 18, false);
	templateId = _is.Read(templateId, 19, false);
	element = (global::AdxServer.Element)_is.Read(element, 20, false);
	}
	/// <summary>
	/// Each field is printed under its property name in tag order, and _level is handed to
	/// JceDisplayer unchanged, so nested structs such as element print through the same displayer.
	/// </summary>
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(id, "id");
		_ds.Display(name, "name");
		_ds.Display(logo, "logo");
		_ds.Display(landingUrl, "landingUrl");
		_ds.Display(desc, "desc");
		_ds.Display(image, "image");
		_ds.Display(imageWidth, "imageWidth");
		_ds.Display(imageHeight, "imageHeight");
		_ds.Display(video, "video");
		_ds.Display(videoWidth, "videoWidth");
		_ds.Display(videoHeight, "videoHeight");
		_ds.Display(videoDuration, "videoDuration");
		_ds.Display(source, "source");
		_ds.Display(sdkConf, "sdkConf");
		_ds.Display(uuid, "uuid");
		_ds.Display(extra, "extra");
		_ds.Display(imageMaterialShowRatio, "imageMaterialShowRatio");
		_ds.Display(videoMaterialShowRatio, "videoMaterialShowRatio");
		_ds.Display(traceid, "traceid");
		_ds.Display(templateId, "templateId");
		_ds.Display(element, "element");
}
	/// <summary>
	/// These defaults are what ReadFrom falls back to: "" for every string and 0 for every int, so
	/// a sparse stream never leaves a string property null.
	/// </summary>
	private string _id = "";
	private string _name = "";
	private string _logo = "";
	private string _landingUrl = "";
	private string _desc = "";
	private string _image = "";
	private int _imageWidth;
	private int _imageHeight;
	private string _video = "";
	private int _videoWidth;
	private int _videoHeight;
	private int _videoDuration;
	private string _source = "";
	private string _sdkConf = "";
	private string _uuid = "";
	private int _imageMaterialShowRatio;
	private int _videoMaterialShowRatio;
	private string _traceid = "";
	private int _templateId;
}

}
