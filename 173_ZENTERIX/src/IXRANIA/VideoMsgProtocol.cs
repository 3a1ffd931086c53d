/*
 * Defines two tagged Jce structs that describe playable video. VideoStreamInfo holds one stream's
 * size, format, URLs, bitrate, codec and extra parameters. VideoDefinitionInfo holds the same kind
 * of data for a definition and nests a list of VideoStreamInfo at tag 14. In each type, WriteTo,
 * ReadFrom and Display walk the fields in the same tag order. The tag numbers are the wire
 * contract: renumbering or reusing a tag breaks exchange with any peer built against the current
 * layout.
 */
using System.Collections.Generic; 
using System.Text;
using Wup.Jce;
namespace IXRANIA { 
	/// <summary>
	/// Describes one video stream, tagged 0 through 10. Tags are numbered per struct, so sFormat is
	/// tag 3 here but tag 8 in VideoDefinitionInfo.
	/// </summary>
	public sealed class VideoStreamInfo : Wup.Jce.JceStruct { 
		private int _iBitrate;
		public string sSize {
			get {
				return _sSize;
			}
			set{
				_sSize = value;
			}
		}
		public string sWidth {
			get {
				return _sWidth;
			}
			set{
				_sWidth = value;
			}
		}
		public string sHeight {
			get {
				return _sHeight;
			}
			set{
				_sHeight = value;
			}
		}
		public string sFormat {
			get {
				return _sFormat;
			}
			set{
				_sFormat = value;
			}
		}
		public string sUrl {
			get {
				return _sUrl;
			}
			set{
				_sUrl = value;
			}
		}
		public string sM3u8 {
			get {
				return _sM3u8;
			}
			set{
				_sM3u8 = value;
			}
		}
		public string sTs1Url {
			get {
				return _sTs1Url;
			}
			set{
				_sTs1Url = value;
			}
		}
		public string sTs1Offset {
			get {
				return _sTs1Offset;
			}
			set{
				_sTs1Offset = value;
			}
		}
		public int iBitrate {
			get {
				return _iBitrate;
			}
			set{
				_iBitrate = value;
			}
		}
		public string codec {
			get{
				return _codec;
			}
			set{
				_codec = value;
			}
		}
		/// <summary>
		/// Unlike the string fields, this has no initializer, so it stays null until it is assigned
		/// or filled by ReadFrom.
		/// </summary>
		public Dictionary<string,string> extParam {
			get;
			set;
		}

		/// <summary>
		/// Writes eleven fields at tags 0 to 10. ReadFrom matches on the tag passed with each
		/// value, not on its position in this method.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(sSize,0);
			_os.Write(sWidth,1);
			_os.Write(sHeight,2);
			_os.Write(sFormat,3);
			_os.Write(sUrl,4);
			_os.Write(sM3u8,5);
			_os.Write(sTs1Url,6);
			_os.Write(sTs1Offset,7);
			_os.Write(iBitrate,8);
			_os.Write(codec,9);
			// The cast selects the Write overload that takes a non-generic IDictionary for the
			// string-to-string map.
			_os.Write((System.Collections.IDictionary)extParam,10);
		}	
		/// <summary>
		/// Every tag is read with the optional flag (false), and each property's current value is
		/// passed as the fallback. A tag absent from the input therefore leaves that property as it
		/// was, for example an empty string on a fresh instance.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is){
			sSize = _is.Read(sSize, 0, false);
			sWidth = _is.Read(sWidth, 1, false);
			sHeight = _is.Read(sHeight, 2, false);
			sFormat = _is.Read(sFormat, 3, false);
			sUrl = _is.Read(sUrl, 4, false);
			sM3u8 = _is.Read(sM3u8, 5, false);
			sTs1Url = _is.Read(sTs1Url, 6, false);
			sTs1Offset = _is.Read(sTs1Offset, 7, false);
			iBitrate = _is.Read(iBitrate, 8, false);
			codec = _is.Read(codec, 9, false);
			extParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(extParam, 10, false);
		}

		/// <summary>
		/// Appends a readable dump of every field to the StringBuilder through JceDisplayer,
		/// labelled with its property name and indented by the given level.
		/// </summary>
		public override void Display(StringBuilder _os, int _level){
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sSize, "sSize");
			_ds.Display(sWidth, "sWidth");
			_ds.Display(sHeight, "sHeight");
			_ds.Display(sFormat, "sFormat");
			_ds.Display(sUrl, "sUrl");
			_ds.Display(sM3u8, "sM3u8");
			_ds.Display(sTs1Url, "sTs1Url");
			_ds.Display(sTs1Offset, "sTs1Offset");
			_ds.Display(iBitrate, "iBitrate");
			_ds.Display(codec, "codec");
			_ds.Display<string, string>(extParam, "extParam");
		}

		/// <summary>
		/// The backing strings start empty rather than null, so a fresh struct passes empty strings
		/// to Write for any field never set.
		/// </summary>
		private string _sSize = "";
		private string _sWidth = "";
		private string _sHeight = "";
		private string _sFormat = "";
		private string _sUrl = "";
		private string _sM3u8 = "";
		private string _sTs1Url = "";
		private string _sTs1Offset = "";
		private string _codec = "";

	}

	

	/// <summary>
	/// Describes a definition with the same kind of size, URL and format data as VideoStreamInfo,
	/// plus sDefinition, sDefName, sDuration and iLine. Its fields are tagged 0 through 15, and the
	/// streams of the definition sit at tag 14.
	/// </summary>
	public sealed class VideoDefinitionInfo : Wup.Jce.JceStruct { 
		private int _iLine;
		private int _iBitrate;
		public string sSize {
			get {
				return _sSize;
			}
			set{
				_sSize = value;
			}
		}
		public string sWidth {
			get {
				return _sWidth;
			}
			set{
				_sWidth = value;
			}
		}
		public string sHeight {
			get {
				return _sHeight;
			}
			set{
				_sHeight = value;
			}
		}
		public string sDefinition {
			get {
				return _sDefinition;
			}
			set{
				_sDefinition = value;
			}
		}
		public string sUrl {
			get {
				return _sUrl;
			}
			set{
				_sUrl = value;
			}
		}
		public string sM3u8 {
			get {
				return _sM3u8;
			}
			set{
				_sM3u8 = value;
			}
		}
		public string sDefName {
			get {
				return _sDefName;
			}
			set{
				_sDefName = value;
			}
		}
		public string sDuration {
			get {
				return _sDuration;
			}
			set{
				_sDuration = value;
			}
		}
		public string sFormat {
			get {
				return _sFormat;
			}
			set{
				_sFormat = value;
			}
		}
		public string sTs1Url {
			get {
				return _sTs1Url;
			}
			set{
				_sTs1Url = value;
			}
		}
		public string sTs1Offset {
			get {
				return _sTs1Offset;
			}
			set{
				_sTs1Offset = value;
			}
		}
		public int iLine {
			get {
				return _iLine;
			}
			set{
				_iLine = value;
			}
		}
		public int iBitrate {
			get {
				return _iBitrate;
			}
			set{
				_iBitrate = value;
			}
		}
		public Dictionary<string,string> extParam {
			get;
			set;
		}
		/// <summary>
		/// Like extParam, this starts null. When filled, it holds the VideoStreamInfo entries
		/// carried at tag 14.
		/// </summary>
		public List<VideoStreamInfo> streams {
			get;
			set;
		}
		public string codec {
			get{
				return _codec;
			}
			set{
				_codec = value;
			}
		}
		/// <summary>
		/// Writes sixteen fields at tags 0 to 15, with codec last at tag 15, after the two
		/// collections.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os){ 
			_os.Write(sSize, 0); 
			_os.Write(sWidth, 1); 
			_os.Write(sHeight, 2); 
			_os.Write(sDefinition, 3); 
			_os.Write(sUrl, 4); 
			_os.Write(sM3u8, 5); 
			_os.Write(sDefName, 6); 
			_os.Write(sDuration, 7); 
			_os.Write(sFormat, 8); 
			_os.Write(sTs1Url, 9); 
			_os.Write(sTs1Offset, 10); 
			_os.Write(iLine, 11); 
			_os.Write(iBitrate, 12); 
			_os.Write((System.Collections.IDictionary)extParam, 13); 
			_os.Write((object)streams, 14); 
			_os.Write(codec, 15); 
			
		}	
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			sSize = _is.Read(sSize, 0, false);
			sWidth = _is.Read(sWidth, 1, false);
			sHeight = _is.Read(sHeight, 2, false);
			sDefinition = _is.Read(sDefinition, 3, false);
			sUrl = _is.Read(sUrl, 4, false);
			sM3u8 = _is.Read(sM3u8, 5, false);
			sDefName = _is.Read(sDefName, 6, false);
			sDuration = _is.Read(sDuration, 7, false);
			sFormat = _is.Read(sFormat, 8, false);
			sTs1Url = _is.Read(sTs1Url, 9, false);
			sTs1Offset = _is.Read(sTs1Offset, 10, false);
			iLine = _is.Read(iLine, 11, false);
			iBitrate = _is.Read(iBitrate, 12, false);
			extParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(extParam, 13, false);
			// Reads the nested stream list at tag 14 and casts the generic result back to
			// List<VideoStreamInfo>.
			streams = (List<VideoStreamInfo>)_is.Read<List<VideoStreamInfo>>(streams, 14, false);
			codec = _is.Read(codec, 15, false);
		}
		public override void Display(StringBuilder _os, int _level){
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sSize, "sSize");
			_ds.Display(sWidth, "sWidth");
			_ds.Display(sHeight, "sHeight");
			_ds.Display(sDefinition, "sDefinition");
			_ds.Display(sUrl, "sUrl");
			_ds.Display(sM3u8, "sM3u8");
			_ds.Display(sDefName, "sDefName");
			_ds.Display(sDuration, "sDuration");
			_ds.Display(sFormat, "sFormat");
			_ds.Display(sTs1Url, "sTs1Url");
			_ds.Display(sTs1Offset, "sTs1Offset");
			_ds.Display(iLine, "iLine");
			_ds.Display(iBitrate, "iBitrate");
			_ds.Display<string, string>(extParam, "extParam");
			_ds.Display<VideoStreamInfo>(streams, "streams");
			_ds.Display(codec, "codec");
		}
		private string _sSize = "";
		private string _sWidth = "";
		private string _sHeight = "";
		private string _sDefinition = "";
		private string _sUrl = "";
		private string _sM3u8 = "";
		private string _sDefName = "";
		private string _sDuration = "";
		private string _sFormat = "";
		private string _sTs1Url = "";
		private string _sTs1Offset = "";
		private string _codec = "";
	}
}
