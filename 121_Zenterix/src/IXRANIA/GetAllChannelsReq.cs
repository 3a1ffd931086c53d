/*
 * Request message in the Jce tagged format. WriteTo emits reqHeader, setId and showType under tags
 * 0, 1 and 2, ReadFrom reads them back under the same tags, and Display prints them in that order.
 */
using System.Text;
using Wup.Jce;
using QuaneRex;
namespace IXRANIA
{
	/// <summary>
	/// GetAllChannelsReq
	/// </summary>
	public sealed class GetAllChannelsReq : JceStruct
	{
		public GetAllChannelsReq()
		{
		}

		/// <summary>
		/// The cast to JceStruct makes the writer encode reqHeader as a nested struct.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.reqHeader, 0);
			_os.Write(this.setId, 1);
			_os.Write(this.showType, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.reqHeader = (VideoReqHeader)_is.Read(this.reqHeader, 0, false);
			this.setId = _is.Read(this.setId, 1, false);
			this.showType = _is.Read(this.showType, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<VideoReqHeader>(this.reqHeader, "reqHeader");
			_ds.Display(this.setId, "setId");
			_ds.Display(this.showType, "showType");
		}
		public VideoReqHeader reqHeader
		{
			get;
			set;
		}
		public int setId
		{
			get
			{
				return _setId;
			}
			set
			{
				_setId = value;
			}
		}
		public int showType
		{
			get
			{
				return _showType;
			}
			set
			{
				_showType = value;
			}
		}
		private int _setId = 0;
		/// <summary>
		/// showType starts at 1 rather than 0, so a fresh request sends 1, and ReadFrom keeps 1
		/// when tag 2 is absent.
		/// </summary>
		private int _showType = 1;
	}
}
