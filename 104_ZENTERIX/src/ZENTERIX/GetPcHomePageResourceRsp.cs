/*
 * Holds a response with a PcHomePageFocusModuleRes, a list of PcHomePageOpenScreenModuleRes and a
 * long, encoded under JCE tags 0, 1 and 2. ReadFrom restores the same tags into the same
 * properties, and Display prints them by name.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcHomePageResourceRsp : JceStruct
	{
		/// <summary>
		/// Backing field for lServerCurrentTime. It is 0 until set or read from tag 2, and it is
		/// kept if tag 2 is absent.
		/// </summary>
		private long _lServerCurrentTime;
		public PcHomePageFocusModuleRes tFocusRes { get; set; }		/// 关注直播资源
		public List<PcHomePageOpenScreenModuleRes> vOpenScreenRes { get; set; }		/// 首屏资源信息
		public long lServerCurrentTime
		{
			get => _lServerCurrentTime;
			set => _lServerCurrentTime = value;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// The struct is cast to JceStruct and the list to object so the matching Write
			// overloads encode them.
			_os.Write((JceStruct)tFocusRes, 0);
			_os.Write((object)vOpenScreenRes, 1);
			_os.Write(lServerCurrentTime, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tFocusRes = (PcHomePageFocusModuleRes)_is.Read<PcHomePageFocusModuleRes>(tFocusRes, 0, false);
			this.vOpenScreenRes = (List<PcHomePageOpenScreenModuleRes>)_is.Read<List<PcHomePageOpenScreenModuleRes>>(vOpenScreenRes, 1, false);
			this.lServerCurrentTime = _is.Read(this.lServerCurrentTime, 2, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<PcHomePageFocusModuleRes>(this.tFocusRes, "tFocusRes");
			_ds.Display<PcHomePageOpenScreenModuleRes>(this.vOpenScreenRes, "vOpenScreenRes");
			_ds.Display(this.lServerCurrentTime, "lServerCurrentTime");
		}
	}

}
