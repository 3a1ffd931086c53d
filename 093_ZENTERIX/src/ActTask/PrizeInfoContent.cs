/*
 * Carries a prize content's name and image string for tagged serialization. WriteTo emits them
 * under tags 0 and 1, ReadFrom reads the same tags back, and Display prints both by name. Both
 * fields start as empty strings, so they are never null unless a caller assigns null.
 */
using System.Text;
using Wup.Jce;

namespace ActTask
{
	public sealed class PrizeInfoContent : JceStruct
	{
		private string _contentName = "";
		private string _contentImg = "";
		public PrizeInfoContent()
		{
		}
		public string contentName
		{
			get {return _contentName;}
			set {this._contentName = value;}
		}
		public string contentImg
		{
			get {return _contentImg;}
			set {this._contentImg = value;}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(contentName, 0, true);
			_os.Write(contentImg, 1, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			contentName = _is.Read(contentName, 0, false);
			contentImg = _is.Read(contentImg, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(contentName, "contentName");
			_ds.Display(contentImg, "contentImg");
		}
	}
}//namespace ActTask
