/*
 * Holds a prop record (id, name, tips, banner text and two long-to-short maps) and converts it to
 * and from the Jce tagged binary format. WriteTo emits the fields under tags 0 through 5, ReadFrom
 * reads the same tags back, and Display renders them as labelled text. A field is matched by its
 * tag when read, so the tags in WriteTo and ReadFrom must stay paired.
 */
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX
{
	public sealed class PropView : Wup.Jce.JceStruct
	{
		public PropView()
		{
		}
		private int _id = 0;
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name = "";
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Has no initializer, unlike the string fields, so it stays null until assigned or filled
		/// by ReadFrom; gameids below is the same.
		/// </summary>
		public Dictionary<long, short> uids { get; set; }
		private string _tips = "";
		public string tips
		{
			get { return _tips; }
			set { _tips = value; }
		}
		public Dictionary<long, short> gameids { get; set; }
		private string _sPropsBannerText = "";
		public string sPropsBannerText
		{
			get { return _sPropsBannerText; }
			set { _sPropsBannerText = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.id, 0);
			_os.Write(this.name, 1, false);
			_os.Write((System.Collections.IDictionary)this.uids, 2);
			_os.Write(this.tips, 3, false);
			_os.Write((System.Collections.IDictionary)this.gameids, 4);
			_os.Write(this.sPropsBannerText, 5, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Each read is optional and takes the current value as its fallback, so a tag missing
			// from the stream leaves that field unchanged, e.g. name stays "" on a new object.
			this.id = _is.Read(this.id, 0, false);
			this.name = _is.Read(this.name, 1, false);
			this.uids = _is.Read<Dictionary<long, short>>(this.uids, 2, false);
			this.tips = _is.Read(this.tips, 3, false);
			this.gameids = _is.Read<Dictionary<long, short>>(this.gameids, 4, false);
			this.sPropsBannerText = _is.Read(this.sPropsBannerText, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer displayer = new Wup.Jce.JceDisplayer(_os, _level);
			displayer.Display(this.id, "id");
			displayer.Display(this.name, "name");
			displayer.Display<long, short>(this.uids, "uids");
			displayer.Display(this.tips, "tips");
			displayer.Display<long, short>(this.gameids, "gameids");
			displayer.Display(this.sPropsBannerText, "sPropsBannerText");
		}
	}}
