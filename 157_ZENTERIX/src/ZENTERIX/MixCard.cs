/*
 * Holds a card record of nine scalar and string fields plus a string-to-string map, and maps each
 * of them to a JCE tag from 0 to 9 in WriteTo, ReadFrom and Display. Callers either fill the
 * properties and serialize with WriteTo, or create an empty instance and fill it with ReadFrom.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
	public sealed class MixCard : JceStruct{
		public MixCard(){
		}
		private int _iId;
		private string _sCoverUrl = "";
		private string _sTitle = "";
		private string _sSubTitle = "";
		private string _sAction = "";
		private int _iType;
		private string _sIcon = "";
		private int _iHideTitle;
		private string _sContent = "";
		public int iId {
			get{
				return _iId;
			} set{
				_iId = value;
			}
		}
		public string sCoverUrl {
			get{
				return _sCoverUrl;
			} set{
				_sCoverUrl = value;
			}
		}
		public string sTitle {
			get{
				return _sTitle;
			} set{
				_sTitle = value;
			}
		}
		public string sSubTitle {
			get{
				return _sSubTitle;
			} set{
				_sSubTitle = value;
			}
		}
		public string sAction {
			get{
				return _sAction;
			} set{
				_sAction = value;
			}
		}
		public int iType {
			get{
				return _iType;
			} set{
				_iType = value;
			}
		}
		public string sIcon {
			get{
				return _sIcon;
			} set{
				_sIcon = value;
			}
		}
		public int iHideTitle {
			get{
				return _iHideTitle;
			} set{
				_iHideTitle = value;
			}
		}
		public string sContent {
			get{
				return _sContent;
			} set{
				_sContent = value;
			}
		}
		/// <summary>
		/// Unlike the string fields, this map has no initializer and stays null until it is set or
		/// read, and WriteTo passes it to the stream as it is.
		/// </summary>
		public Dictionary<string, string> mpExtInfo { get; set;}
		public override void WriteTo(JceOutputStream _os){
			_os.Write(iId, 0);
			_os.Write(sCoverUrl, 1, true);
			_os.Write(sTitle, 2, true);
			_os.Write(sSubTitle, 3, true);
			_os.Write(sAction, 4, true);
			_os.Write(iType, 5);
			_os.Write(sIcon, 6, true);
			_os.Write(iHideTitle, 7);
			_os.Write(sContent, 8, true);
			_os.Write(mpExtInfo, 9);
		}
		/// <summary>
		/// Every tag is read as optional, and each property's current value is handed to the
		/// stream; the map result comes back as object and is cast to its dictionary type, so a
		/// change to the property type must be matched by the cast.
		/// </summary>
		public override void ReadFrom(JceInputStream _is){
			iId = _is.Read(iId, 0, false);
			sCoverUrl = _is.Read(sCoverUrl, 1, false);
			sTitle = _is.Read(sTitle, 2, false);
			sSubTitle = _is.Read(sSubTitle, 3, false);
			sAction = _is.Read(sAction, 4, false);
			iType = _is.Read(iType, 5, false);
			sIcon = _is.Read(sIcon, 6, false);
			iHideTitle = _is.Read(iHideTitle, 7, false);
			sContent = _is.Read(sContent, 8, false);
			mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 9, false);
		}
		/// <summary>
		/// Lists the fields in tag order with their names, at the indent level given by the caller.
		/// </summary>
		public override void Display(StringBuilder _os, int _level){
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sCoverUrl, "sCoverUrl");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sSubTitle, "sSubTitle");
			_ds.Display(sAction, "sAction");
			_ds.Display(iType, "iType");
			_ds.Display(sIcon, "sIcon");
			_ds.Display(iHideTitle, "iHideTitle");
			_ds.Display(sContent, "sContent");
			_ds.Display(mpExtInfo, "mpExtInfo");
		}
	}
}
