using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// The prop list request of PropsUIServer.getPropsList. Its definition is in no part: the tags follow
	/// the order the panel fills the fields in.
	/// </summary>
	public sealed class GetPropsListReq : JceStruct
	{
		public UserId tUserId { get; set; } = new UserId();
		public long lSid { get; set; }
		public long lSubSid { get; set; }
		public long lPresenterUid { get; set; }
		public string sMd5 { get; set; } = "";
		public int iTemplateType { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tUserId, 0);
			_os.Write(lSid, 1);
			_os.Write(lSubSid, 2);
			_os.Write(lPresenterUid, 3);
			_os.Write(sMd5, 4);
			_os.Write(iTemplateType, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tUserId = (UserId)_is.Read(tUserId, 0, false);
			lSid = _is.Read(lSid, 1, false);
			lSubSid = _is.Read(lSubSid, 2, false);
			lPresenterUid = _is.Read(lPresenterUid, 3, false);
			sMd5 = _is.Read(sMd5, 4, false);
			iTemplateType = _is.Read(iTemplateType, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tUserId, "tUserId");
			_ds.Display(lSid, "lSid");
			_ds.Display(lSubSid, "lSubSid");
			_ds.Display(lPresenterUid, "lPresenterUid");
			_ds.Display(sMd5, "sMd5");
			_ds.Display(iTemplateType, "iTemplateType");
		}
	}
}
