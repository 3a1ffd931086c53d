/*
 * Defines six Jce structs, some of which nest into one another. A panel module pairs a panel
 * header with a list of box entries. Each box entry holds a template, a list of award entries and
 * a string-to-string map. The auth info and page module structs are not referenced by the other
 * types here. Every struct writes and reads its fields under tags numbered from 0 in ascending
 * order and displays them by name. Nested structs and collections start null, ints start at 0 and
 * strings at "".
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>LiveBoxAuthInfo</summary>
	public sealed class LiveBoxAuthInfo : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>iId</summary>
		public int iId
		{
			get => _iId;
			set => _iId = value;
		}
		/// <summary>sTitle</summary>
		public string sTitle
		{
			get => _sTitle;
			set => _sTitle = value;
		}
		/// <summary>sContent</summary>
		public string sContent
		{
			get => _sContent;
			set => _sContent = value;
		}
		/// <summary>sConfirmButton</summary>
		public string sConfirmButton
		{
			get => _sConfirmButton;
			set => _sConfirmButton = value;
		}
		/// <summary>sCancelButton</summary>
		public string sCancelButton
		{
			get => _sCancelButton;
			set => _sCancelButton = value;
		}
		/// <summary>sActionUrl</summary>
		public string sActionUrl
		{
			get => _sActionUrl;
			set => _sActionUrl = value;
		}
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// Writes the int id at tag 0 and five strings at tags 1 to 5. Each string goes through the
		/// three-argument overload, the same form used for every string field in these structs.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(sTitle, 1, true);
			_os.Write(sContent, 2, true);
			_os.Write(sConfirmButton, 3, true);
			_os.Write(sCancelButton, 4, true);
			_os.Write(sActionUrl, 5, true);
		}
		/// <summary>
		/// Reads tags 0 to 5 as optional and passes each current value in, so a missing tag keeps
		/// that value. A message carrying only tags 0 and 1 leaves sContent through sActionUrl at
		/// "".
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iId = _is.Read(iId, 0, false);
			this.sTitle = _is.Read(sTitle, 1, false);
			this.sContent = _is.Read(sContent, 2, false);
			this.sConfirmButton = _is.Read(sConfirmButton, 3, false);
			this.sCancelButton = _is.Read(sCancelButton, 4, false);
			this.sActionUrl = _is.Read(sActionUrl, 5, false);
		}
		#endregion

		#region Display
		/// <summary>
		/// The output order follows the tag order, so a dump lists iId first and sActionUrl last.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sContent, "sContent");
			_ds.Display(sConfirmButton, "sConfirmButton");
			_ds.Display(sCancelButton, "sCancelButton");
			_ds.Display(sActionUrl, "sActionUrl");
		}
		#endregion
		#region Field
		private int _iId = default(int);
		private string _sTitle = "";
		private string _sContent = "";
		private string _sConfirmButton = "";
		private string _sCancelButton = "";
		/// <summary>
		/// All five strings default to "" rather than null, so WriteTo sends non-null strings even
		/// when a caller sets only iId.
		/// </summary>
		private string _sActionUrl = "";
		#endregion
	}
	/// <summary>LiveBoxAward</summary>
	public sealed class LiveBoxAward : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>iType</summary>
		public int iType
		{
			get => _iType;
			set => _iType = value;
		}
		/// <summary>iCount</summary>
		public int iCount
		{
			get => _iCount;
			set => _iCount = value;
		}
		/// <summary>sName</summary>
		public string sName
		{
			get => _sName;
			set => _sName = value;
		}
		/// <summary>sIcon</summary>
		public string sIcon
		{
			get => _sIcon;
			set => _sIcon = value;
		}
		/// <summary>iSourceType</summary>
		public int iSourceType
		{
			get => _iSourceType;
			set => _iSourceType = value;
		}
		/// <summary>iSourceId</summary>
		public int iSourceId
		{
			get => _iSourceId;
			set => _iSourceId = value;
		}
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// Ints and strings share one tag sequence: iType and iCount at 0 and 1, the two strings at
		/// 2 and 3, then iSourceType and iSourceId at 4 and 5.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iType, 0);
			_os.Write(iCount, 1);
			_os.Write(sName, 2, true);
			_os.Write(sIcon, 3, true);
			_os.Write(iSourceType, 4);
			_os.Write(iSourceId, 5);
		}
		/// <summary>
		/// ReadFrom must repeat the exact tag per property. For example, reading iType from tag 1
		/// without changing WriteTo would fill iType with the count.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iType = _is.Read(iType, 0, false);
			this.iCount = _is.Read(iCount, 1, false);
			this.sName = _is.Read(sName, 2, false);
			this.sIcon = _is.Read(sIcon, 3, false);
			this.iSourceType = _is.Read(iSourceType, 4, false);
			this.iSourceId = _is.Read(iSourceId, 5, false);
		}
		#endregion

		#region Display
		/// <summary>
		/// Prints all six fields in tag order at the nesting level passed in. When a LiveBoxInfo
		/// displays its award list, each award appears under that level.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iType, "iType");
			_ds.Display(iCount, "iCount");
			_ds.Display(sName, "sName");
			_ds.Display(sIcon, "sIcon");
			_ds.Display(iSourceType, "iSourceType");
			_ds.Display(iSourceId, "iSourceId");
		}
		#endregion
		#region Field
		private int _iType = default(int);
		private int _iCount = default(int);
		private string _sName = "";
		private string _sIcon = "";
		private int _iSourceType = default(int);
		/// <summary>
		/// All four ints default to 0 and both strings to "", so a fresh award serializes a full
		/// set of tags 0 to 5.
		/// </summary>
		private int _iSourceId = default(int);
		#endregion
	}
	/// <summary>LiveBoxInfo</summary>
	public sealed class LiveBoxInfo : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>iId</summary>
		public int iId
		{
			get => _iId;
			set => _iId = value;
		}
		/// <summary>iResourceType</summary>
		public int iResourceType
		{
			get => _iResourceType;
			set => _iResourceType = value;
		}
		/// <summary>iOptType</summary>
		public int iOptType
		{
			get => _iOptType;
			set => _iOptType = value;
		}
		/// <summary>iBizType</summary>
		public int iBizType
		{
			get => _iBizType;
			set => _iBizType = value;
		}
		/// <summary>iStatus</summary>
		public int iStatus
		{
			get => _iStatus;
			set => _iStatus = value;
		}
		/// <summary>iTimeWait</summary>
		public int iTimeWait
		{
			get => _iTimeWait;
			set => _iTimeWait = value;
		}
		/// <summary>sActionUrl</summary>
		public string sActionUrl
		{
			get => _sActionUrl;
			set => _sActionUrl = value;
		}
		/// <summary>tTemplate</summary>
		public ZENTERIX.LiveBoxTemplate tTemplate { get; set; }
		/// <summary>vAward</summary>
		public List<ZENTERIX.LiveBoxAward> vAward { get; set; }
		/// <summary>mpExtend</summary>
		public Dictionary<string, string> mpExtend { get; set; }
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// Six ints fill tags 0 to 5 and sActionUrl takes tag 6. The template follows at tag 7, the
		/// award list at 8 and the string map at 9. Each award in the list is encoded through
		/// LiveBoxAward's own WriteTo with its tags 0 to 5.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(iResourceType, 1);
			_os.Write(iOptType, 2);
			_os.Write(iBizType, 3);
			_os.Write(iStatus, 4);
			_os.Write(iTimeWait, 5);
			_os.Write(sActionUrl, 6, true);
			_os.Write(tTemplate, 7);
			_os.Write(vAward, 8);
			_os.Write(mpExtend, 9);
		}
		/// <summary>
		/// tTemplate, vAward and mpExtend have no initializers. If tags 7 to 9 are absent, they
		/// remain null after decoding into a new instance.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iId = _is.Read(iId, 0, false);
			this.iResourceType = _is.Read(iResourceType, 1, false);
			this.iOptType = _is.Read(iOptType, 2, false);
			this.iBizType = _is.Read(iBizType, 3, false);
			this.iStatus = _is.Read(iStatus, 4, false);
			this.iTimeWait = _is.Read(iTimeWait, 5, false);
			this.sActionUrl = _is.Read(sActionUrl, 6, false);
			this.tTemplate = _is.Read(tTemplate, 7, false);
			this.vAward = _is.Read(vAward, 8, false);
			this.mpExtend = _is.Read(mpExtend, 9, false);
		}
		#endregion

		#region Display
		/// <summary>
		/// Display order matches tags 0 to 9, so the nested template, awards and map appear after
		/// the scalar fields.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(iResourceType, "iResourceType");
			_ds.Display(iOptType, "iOptType");
			_ds.Display(iBizType, "iBizType");
			_ds.Display(iStatus, "iStatus");
			_ds.Display(iTimeWait, "iTimeWait");
			_ds.Display(sActionUrl, "sActionUrl");
			_ds.Display(tTemplate, "tTemplate");
			_ds.Display(vAward, "vAward");
			_ds.Display(mpExtend, "mpExtend");
		}
		#endregion
		#region Field
		private int _iId = default(int);
		private int _iResourceType = default(int);
		private int _iOptType = default(int);
		private int _iBizType = default(int);
		private int _iStatus = default(int);
		private int _iTimeWait = default(int);
		/// <summary>
		/// Only the ints and the string have backing fields. The template, award list and map are
		/// auto-properties with no default.
		/// </summary>
		private string _sActionUrl = "";
		#endregion
	}
	/// <summary>LiveBoxPageModule</summary>
	public sealed class LiveBoxPageModule : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>iType</summary>
		public int iType
		{
			get => _iType;
			set => _iType = value;
		}
		/// <summary>vData</summary>
		public List<byte> vData { get; set; }
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// Writes iType at tag 0 and the byte list at tag 1. Nothing in this struct interprets the
		/// bytes according to iType.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iType, 0);
			_os.Write(vData, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iType = _is.Read(iType, 0, false);
			// vData starts null and stays null if tag 1 is missing.
			this.vData = _is.Read(vData, 1, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iType, "iType");
			_ds.Display(vData, "vData");
		}
		#endregion
		#region Field
		private int _iType = default(int);
		#endregion
	}
	/// <summary>LiveBoxPannel</summary>
	public sealed class LiveBoxPannel : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>iId</summary>
		public int iId
		{
			get => _iId;
			set => _iId = value;
		}
		/// <summary>sTitle</summary>
		public string sTitle
		{
			get => _sTitle;
			set => _sTitle = value;
		}
		/// <summary>sSubTitle</summary>
		public string sSubTitle
		{
			get => _sSubTitle;
			set => _sSubTitle = value;
		}
		/// <summary>sBackImage</summary>
		public string sBackImage
		{
			get => _sBackImage;
			set => _sBackImage = value;
		}
		/// <summary>sActionUrl</summary>
		public string sActionUrl
		{
			get => _sActionUrl;
			set => _sActionUrl = value;
		}
		/// <summary>iIsOneClickAward</summary>
		public int iIsOneClickAward
		{
			get => _iIsOneClickAward;
			set => _iIsOneClickAward = value;
		}
		/// <summary>sRuleUrl</summary>
		public string sRuleUrl
		{
			get => _sRuleUrl;
			set => _sRuleUrl = value;
		}
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// Writes seven fields: strings at tags 1 to 4 and 6 surround the int flag at tag 5. The
		/// flag is a plain int, so 0 is both its default and the value of an unset flag.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(sTitle, 1, true);
			_os.Write(sSubTitle, 2, true);
			_os.Write(sBackImage, 3, true);
			_os.Write(sActionUrl, 4, true);
			_os.Write(iIsOneClickAward, 5);
			_os.Write(sRuleUrl, 6, true);
		}
		/// <summary>
		/// The reads follow WriteTo's tags 0 to 6 exactly. An absent tag keeps the prior value,
		/// which is 0 or "" on a fresh instance.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iId = _is.Read(iId, 0, false);
			this.sTitle = _is.Read(sTitle, 1, false);
			this.sSubTitle = _is.Read(sSubTitle, 2, false);
			this.sBackImage = _is.Read(sBackImage, 3, false);
			this.sActionUrl = _is.Read(sActionUrl, 4, false);
			this.iIsOneClickAward = _is.Read(iIsOneClickAward, 5, false);
			this.sRuleUrl = _is.Read(sRuleUrl, 6, false);
		}
		#endregion

		#region Display
		/// <summary>
		/// Prints the seven fields in tag order, including the flag at tag 5 between the action URL
		/// and the rule URL.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sSubTitle, "sSubTitle");
			_ds.Display(sBackImage, "sBackImage");
			_ds.Display(sActionUrl, "sActionUrl");
			_ds.Display(iIsOneClickAward, "iIsOneClickAward");
			_ds.Display(sRuleUrl, "sRuleUrl");
		}
		#endregion
		#region Field
		private int _iId = default(int);
		private string _sTitle = "";
		private string _sSubTitle = "";
		private string _sBackImage = "";
		private string _sActionUrl = "";
		private int _iIsOneClickAward = default(int);
		/// <summary>
		/// The five strings start as "" and the two ints as 0, so a fresh panel encodes every tag
		/// from 0 to 6.
		/// </summary>
		private string _sRuleUrl = "";
		#endregion
	}
	/// <summary>LiveBoxPannelModule</summary>
	public sealed class LiveBoxPannelModule : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>tPannel</summary>
		public ZENTERIX.LiveBoxPannel tPannel { get; set; }
		/// <summary>vBox</summary>
		public List<ZENTERIX.LiveBoxInfo> vBox { get; set; }
		#endregion

		#region Serialize & Deserialize
		/// <summary>
		/// Writes the panel header at tag 0 and the list of LiveBoxInfo entries at tag 1. Each
		/// entry in turn serializes its own tags 0 to 9, including its awards.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tPannel, 0);
			_os.Write(vBox, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tPannel = _is.Read(tPannel, 0, false);
			// Both properties start null. A stream missing tag 0 or tag 1 leaves the matching
			// property null on a new instance.
			this.vBox = _is.Read(vBox, 1, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			// Passes the panel and the box list to the displayer, which prints each nested
			// struct's own fields beneath these names.
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tPannel, "tPannel");
			_ds.Display(vBox, "vBox");
		}
		#endregion
	}
}
