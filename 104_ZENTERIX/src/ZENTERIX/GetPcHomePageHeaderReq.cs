/*
 * Has the same four request fields and tags as GetPcHomePageFlowReq: a user identity, a context
 * byte list, a string map and a list of int-to-long maps, serialized with JCE. WriteTo emits tags
 * 0, 2, 3 and 4 in ascending order, ReadFrom reads them back in that order, and Display lists them
 * by name.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcHomePageHeaderReq : JceStruct
	{
		public UserId tId { get; set; }		/// 通用信息
		public List<byte> vContext { get; set; }		/// 上下文
		public Dictionary<string, string> mpExtInfo { get; set; }		/// 透传信息
		public List<System.Collections.Generic.Dictionary<int, long>> vExposureId { get; set; }		/// 曝光信息

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)tId, 0);
			// Tag 1 is unused in both WriteTo and ReadFrom, so the two methods stay matched.
			_os.Write(vContext, 2);
			_os.Write((System.Collections.IDictionary)mpExtInfo, 3);
			_os.Write((object)vExposureId, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(tId, 0, false);
			this.vContext = (List<byte>)_is.Read<List<byte>>(vContext, 2, false);
			this.mpExtInfo = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpExtInfo, 3, false);
			this.vExposureId = (List<System.Collections.Generic.Dictionary<int, long>>)_is.Read<List<System.Collections.Generic.Dictionary<int, long>>>(vExposureId, 4, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<UserId>(this.tId, "tId");
			_ds.Display<byte>(this.vContext, "vContext");
			_ds.Display<string, string>(this.mpExtInfo, "mpExtInfo");
			_ds.Display<System.Collections.Generic.Dictionary<int, long>>(this.vExposureId, "vExposureId");
		}
	}

}
