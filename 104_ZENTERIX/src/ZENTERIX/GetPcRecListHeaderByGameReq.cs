/*
 * Carries a per-game header request: user identity, game id, context bytes, an int, a string map
 * and a list of int-to-long maps, JCE-encoded under tags 0, 1, 2, 4, 5 and 6. ReadFrom reads the
 * same tags in the same ascending order, and Display prints the six fields by name.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcRecListHeaderByGameReq : JceStruct
	{
		private int _iGameId;
		private int _iIpStack;
		public UserId tId { get; set; }		/// 通用信息
		public int iGameId
		{
			get => _iGameId;
			set => _iGameId = value;
		}
		public List<byte> vContext { get; set; }		/// 上下文
		public int iIpStack
		{
			get => _iIpStack;
			set => _iIpStack = value;
		}
		public Dictionary<string, string> mpExtInfo { get; set; }		/// 透传信息
		public List<System.Collections.Generic.Dictionary<int, long>> vExposureId { get; set; }		/// 曝光ID

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)tId, 0);
			_os.Write(iGameId, 1);
			_os.Write(vContext, 2);
			// Tag 3 is skipped here and in ReadFrom, so the two methods still agree on every tag.
			_os.Write(iIpStack, 4);
			_os.Write((System.Collections.IDictionary)mpExtInfo, 5);
			_os.Write((object)vExposureId, 6);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(tId, 0, false);
			// Each read is optional. On a new object, a missing tag 1 or 4 leaves iGameId or
			// iIpStack at 0, and missing reference tags leave null.
			this.iGameId = _is.Read(this.iGameId, 1, false);
			this.vContext = (List<byte>)_is.Read<List<byte>>(vContext, 2, false);
			this.iIpStack = _is.Read(this.iIpStack, 4, false);
			this.mpExtInfo = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpExtInfo, 5, false);
			this.vExposureId = (List<System.Collections.Generic.Dictionary<int, long>>)_is.Read<List<System.Collections.Generic.Dictionary<int, long>>>(vExposureId, 6, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<UserId>(this.tId, "tId");
			_ds.Display(this.iGameId, "iGameId");
			_ds.Display<byte>(this.vContext, "vContext");
			_ds.Display(this.iIpStack, "iIpStack");
			_ds.Display<string, string>(this.mpExtInfo, "mpExtInfo");
			_ds.Display<System.Collections.Generic.Dictionary<int, long>>(this.vExposureId, "vExposureId");
		}
	}

}
