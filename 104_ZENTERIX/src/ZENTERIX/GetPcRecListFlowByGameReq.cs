/*
 * Carries a per-game list request: user identity, game id, a filter tag string, context bytes, two
 * ints, a string map and two lists of int-to-long maps, all JCE-encoded. WriteTo uses tags 0 to 3
 * and 5 to 9, and ReadFrom reads the same tags in the same order into the same properties. Display
 * prints the nine fields by name in that order.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcRecListFlowByGameReq : JceStruct
	{
		private int _iGameId;
		/// <summary>
		/// Starts as an empty string rather than null. A fresh request therefore writes an empty
		/// value under tag 2, and ReadFrom falls back to it when that tag is absent.
		/// </summary>
		private string _sFilterTagId = "";
		private int _iIpStack;
		private int _iPage;
		public UserId tId { get; set; }		/// 通用信息
		public int iGameId
		{
			get => _iGameId;
			set => _iGameId = value;
		}
		public string sFilterTagId
		{
			get => _sFilterTagId;
			set => _sFilterTagId = value;
		}
		public List<byte> vContext { get; set; }		/// 上下文
		public int iIpStack
		{
			get => _iIpStack;
			set => _iIpStack = value;
		}
		public Dictionary<string, string> mpExtInfo { get; set; }		/// 透传信息
		public int iPage
		{
			get => _iPage;
			set => _iPage = value;
		}
		public List<System.Collections.Generic.Dictionary<int, long>> vExposureId { get; set; }		/// 曝光ID
		public List<System.Collections.Generic.Dictionary<int, long>> vTopExposureId { get; set; }		/// TopN曝光ID

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)tId, 0);
			_os.Write(iGameId, 1);
			_os.Write(sFilterTagId, 2, true);
			_os.Write(vContext, 3);
			// Tag 4 is skipped: WriteTo goes from 3 to 5 and ReadFrom mirrors the gap. A value
			// added at tag 4 would need both methods changed together.
			_os.Write(iIpStack, 5);
			_os.Write((System.Collections.IDictionary)mpExtInfo, 6);
			_os.Write(iPage, 7);
			_os.Write((object)vExposureId, 8);
			_os.Write((object)vTopExposureId, 9);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(tId, 0, false);
			// Ints are read with their current values as fallback. For example, a new request
			// decoded from a stream lacking tag 7 keeps iPage at 0.
			this.iGameId = _is.Read(this.iGameId, 1, false);
			this.sFilterTagId = _is.Read(this.sFilterTagId, 2, false);
			this.vContext = (List<byte>)_is.Read<List<byte>>(vContext, 3, false);
			this.iIpStack = _is.Read(this.iIpStack, 5, false);
			this.mpExtInfo = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpExtInfo, 6, false);
			this.iPage = _is.Read(this.iPage, 7, false);
			this.vExposureId = (List<System.Collections.Generic.Dictionary<int, long>>)_is.Read<List<System.Collections.Generic.Dictionary<int, long>>>(vExposureId, 8, false);
			this.vTopExposureId = (List<System.Collections.Generic.Dictionary<int, long>>)_is.Read<List<System.Collections.Generic.Dictionary<int, long>>>(vTopExposureId, 9, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<UserId>(this.tId, "tId");
			_ds.Display(this.iGameId, "iGameId");
			_ds.Display(this.sFilterTagId, "sFilterTagId");
			_ds.Display<byte>(this.vContext, "vContext");
			_ds.Display(this.iIpStack, "iIpStack");
			_ds.Display<string, string>(this.mpExtInfo, "mpExtInfo");
			_ds.Display(this.iPage, "iPage");
			_ds.Display<System.Collections.Generic.Dictionary<int, long>>(this.vExposureId, "vExposureId");
			_ds.Display<System.Collections.Generic.Dictionary<int, long>>(this.vTopExposureId, "vTopExposureId");
		}
	}

}
