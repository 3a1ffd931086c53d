/*
 * Carries one game entry (a numeric id, a name, an action string, a live count and an image
 * string) and converts it to and from the JCE tagged binary format through the JceStruct
 * overrides, plus a named text dump for debugging. Each field keeps one fixed tag from 0 to 4, and
 * WriteTo, ReadFrom and Display all use the same tags in the same order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
	public sealed class MHotRecGameInfo : JceStruct{
		public MHotRecGameInfo(){
		}
		private int _iGameId;
		/// <summary>
		/// String backing fields start as "" rather than null, so a fresh instance can be written
		/// or displayed without any property being set.
		/// </summary>
		private string _sGameName = "";
		private string _sActionUrl = "";
		private int _iLiveCount;
		private string _sImageUrl = "";
		public int iGameId {
			get{
				return _iGameId;
			} set{
				_iGameId = value;
			}
		}
		public string sGameName {
			get{
				return _sGameName;
			} set{
				_sGameName = value;
			}
		}
		public string sActionUrl {
			get{
				return _sActionUrl;
			} set{
				_sActionUrl = value;
			}
		}
		public int iLiveCount {
			get{
				return _iLiveCount;
			} set{
				_iLiveCount = value;
			}
		}
		public string sImageUrl {
			get{
				return _sImageUrl;
			} set{
				_sImageUrl = value;
			}
		}
		public override void WriteTo(JceOutputStream _os){
			_os.Write(iGameId, 0);
			_os.Write(sGameName, 1, true);
			_os.Write(sActionUrl, 2, true);
			_os.Write(iLiveCount, 3);
			_os.Write(sImageUrl, 4, true);
		}
		public override void ReadFrom(JceInputStream _is){
			iGameId = _is.Read(iGameId, 0, false);
			sGameName = _is.Read(sGameName, 1, false);
			sActionUrl = _is.Read(sActionUrl, 2, false);
			iLiveCount = _is.Read(iLiveCount, 3, false);
			sImageUrl = _is.Read(sImageUrl, 4, false);
		}
		public override void Display(StringBuilder _os, int _level){
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iGameId, "iGameId");
			_ds.Display(sGameName, "sGameName");
			_ds.Display(sActionUrl, "sActionUrl");
			_ds.Display(iLiveCount, "iLiveCount");
			_ds.Display(sImageUrl, "sImageUrl");
		}
	}
}
