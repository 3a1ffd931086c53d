/*
 * Defines three Jce structs. ACCommonMasterTag is a tag with ids, names, image links and a
 * string-to-string extras map. ACInteractData embeds an ACPCMasterGameInfo at tag 2 alongside its
 * text fields. Writing or reading an ACInteractData calls the nested struct's WriteTo or ReadFrom
 * under its own tag numbering, and Display prints each field by name, descending into the nested
 * struct.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
	// 通用图标类
	public sealed class ACCommonMasterTag : JceStruct {
		/// <summary>
		/// Tags 0 to 6 are written in ascending order, with the strings carrying the true flag and
		/// the extras map last.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.sId, 0, true);
			_os.Write(this.iShowType, 1);
			_os.Write(this.sDetailType, 2, true);
			_os.Write(this.sName, 3, true);
			_os.Write(this.sIconUrl, 4, true);
			_os.Write(this.sImageUrl, 5, true);
			// The IDictionary cast selects the map overload; mpExtra starts null.
			_os.Write((System.Collections.IDictionary)this.mpExtra, 6);
		}
		
		public override void ReadFrom(JceInputStream _is) {
			this.sId = _is.Read(this.sId, 0, false);
			this.iShowType = _is.Read(this.iShowType, 1, false);
			this.sDetailType = _is.Read(this.sDetailType, 2, false);
			this.sName = _is.Read(this.sName, 3, false);
			this.sIconUrl = _is.Read(this.sIconUrl, 4, false);
			this.sImageUrl = _is.Read(this.sImageUrl, 5, false);
			// If tag 6 is absent, the map stays as it was, which is null on a new instance.
			this.mpExtra = (System.Collections.Generic.Dictionary<string, string>) _is.Read<System.Collections.Generic.Dictionary<string, string> >(this.mpExtra, 6, false);
		}
		
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _d = new JceDisplayer(_os, _level);
			_d.Display(this.sId, "sId");
			_d.Display(this.iShowType, "iShowType");
			_d.Display(this.sDetailType, "sDetailType");
			_d.Display(this.sName, "sName");
			_d.Display(this.sIconUrl, "sIconUrl");
			_d.Display(this.sImageUrl, "sImageUrl");
			// The two type arguments select the map overload of Display.
			_d.Display<string, string>(this.mpExtra, "mpExtra");
		}
		#region 字段
		private string _sId = "";
		public string sId {
			get {
				return this._sId;
			}
			set {
				this._sId = value;
			}
		}
		/// <summary>
		/// iShowType is a plain int at tag 1, and the code gives no set of allowed values.
		/// </summary>
		private int _iShowType;
		public int iShowType {
			get {
				return this._iShowType;
			}
			set {
				this._iShowType = value;
			}
		}
		private string _sDetailType = "";
		public string sDetailType {
			get {
				return this._sDetailType;
			}
			set {
				this._sDetailType = value;
			}
		}
		private string _sName = "";
		public string sName {
			get {
				return this._sName;
			}
			set {
				this._sName = value;
			}
		}
		private string _sIconUrl = "";
		public string sIconUrl {
			get {
				return this._sIconUrl;
			}
			set {
				this._sIconUrl = value;
			}
		}
		private string _sImageUrl = "";
		public string sImageUrl {
			get {
				return this._sImageUrl;
			}
			set {
				this._sImageUrl = value;
			}
		}
		/// <summary>
		/// This is the only field in this struct without an initial value.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, string> _mpExtra;
		public System.Collections.Generic.Dictionary<string, string> mpExtra {
			get {
				return this._mpExtra;
			}
			set {
				this._mpExtra = value;
			}
		}
		#endregion
	}
	
	public sealed class ACInteractData : JceStruct {
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.sAvatar, 0, true);
			_os.Write(this.sNickName, 1, true);
			// Casting to JceStruct writes the game info as a nested struct under tag 2.
			_os.Write((JceStruct)this.tGameInfo, 2);
			_os.Write(this.sDesc, 3, true);
			_os.Write(this.sButton, 4, true);
		}
		
		public override void ReadFrom(JceInputStream _is) {
			this.sAvatar = _is.Read(this.sAvatar, 0, false);
			this.sNickName = _is.Read(this.sNickName, 1, false);
			// When tag 2 is missing, tGameInfo keeps its current value, which is null on a fresh
			// instance.
			this.tGameInfo = (ACPCMasterGameInfo) _is.Read<ACPCMasterGameInfo>(this.tGameInfo, 2, false);
			this.sDesc = _is.Read(this.sDesc, 3, false);
			this.sButton = _is.Read(this.sButton, 4, false);
		}
		
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _d = new JceDisplayer(_os, _level);
			_d.Display(this.sAvatar, "sAvatar");
			_d.Display(this.sNickName, "sNickName");
			_d.Display<ACPCMasterGameInfo>(this.tGameInfo, "tGameInfo");
			_d.Display(this.sDesc, "sDesc");
			_d.Display(this.sButton, "sButton");
		}
		#region 字段
		private string _sAvatar = "";
		public string sAvatar {
			get {
				return this._sAvatar;
			}
			set {
				this._sAvatar = value;
			}
		}
		private string _sNickName = "";
		public string sNickName {
			get {
				return this._sNickName;
			}
			set {
				this._sNickName = value;
			}
		}
		/// <summary>
		/// An auto-property with no backing field or initializer, unlike the other fields, so it
		/// starts null.
		/// </summary>
		public ACPCMasterGameInfo tGameInfo { get; set; }
		private string _sDesc = "";
		public string sDesc {
			get {
				return this._sDesc;
			}
			set {
				this._sDesc = value;
			}
		}
		private string _sButton = "";
		public string sButton {
			get {
				return this._sButton;
			}
			set {
				this._sButton = value;
			}
		}
		#endregion
	}
	
	public sealed class ACPCMasterGameInfo : JceStruct {
		/// <summary>
		/// The backing fields for sSkillName and sSkillIcon are declared here, ahead of the
		/// methods, rather than in the fields region with their properties.
		/// </summary>
		private string _sSkillName = "";
		private string _sSkillIcon = "";
		public override void WriteTo(JceOutputStream _os) {
			// lUid at tag 0 and iGameId at tag 1 are numbers, and the two skill strings follow at
			// tags 2 and 3.
			_os.Write(this.lUid, 0);
			_os.Write(this.iGameId, 1);
			_os.Write(this.sSkillName, 2, true);
			_os.Write(this.sSkillIcon, 3, true);
		}
		
		public override void ReadFrom(JceInputStream _is) {
			// Numbers fall back to 0 and strings to empty when their tags are absent, because
			// those are the values passed in on a new instance.
			this.lUid = _is.Read(this.lUid, 0, false);
			this.iGameId = _is.Read(this.iGameId, 1, false);
			this.sSkillName = _is.Read(this.sSkillName, 2, false);
			this.sSkillIcon = _is.Read(this.sSkillIcon, 3, false);
		}
		
		public override void Display(StringBuilder _os, int _level) {
			JceDisplayer _d = new JceDisplayer(_os, _level);
			_d.Display(this.lUid, "lUid");
			_d.Display(this.iGameId, "iGameId");
			_d.Display(this.sSkillName, "sSkillName");
			_d.Display(this.sSkillIcon, "sSkillIcon");
		}
		#region 字段
		private long _lUid;
		public long lUid {
			get {
				return this._lUid;
			}
			set {
				this._lUid = value;
			}
		}
		private int _iGameId;
		public int iGameId {
			get {
				return this._iGameId;
			}
			set {
				this._iGameId = value;
			}
		}
		public string sSkillName {
			get {
				return this._sSkillName;
			}
			set {
				this._sSkillName = value;
			}
		}
		public string sSkillIcon {
			get {
				return this._sSkillIcon;
			}
			set {
				this._sSkillIcon = value;
			}
		}
		#endregion
	}
}
