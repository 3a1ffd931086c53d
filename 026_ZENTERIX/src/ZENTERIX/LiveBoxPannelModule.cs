/*
 * Bundles a LiveBoxPannel header at tag 0 with a list of LiveBoxInfo boxes at tag 1, so one
 * encoded value carries a whole panel with its boxes nested inside. ReadFrom casts both back from
 * untyped reads and leaves either one null if its tag is missing.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	public sealed class LiveBoxPannelModule : JceStruct
	{
		/// <summary>
		///宝箱面板
		/// </summary>
		public LiveBoxPannel tPannel
		{
			get;
			set;
		} = null;

		/// <summary>
		///宝箱列表
		/// </summary>
		public List<LiveBoxInfo> vBox
		{
			get;
			set;
		} = null;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tPannel, 0);
			_os.Write(vBox, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			tPannel = (LiveBoxPannel)_is.Read(tPannel, 0, false);
			vBox = (List<LiveBoxInfo>)_is.Read(vBox, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tPannel, "tPannel");
			_ds.Display(vBox, "vBox");
		}
	};
}
