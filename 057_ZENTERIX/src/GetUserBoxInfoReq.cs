/*
 * Requests the user's treasure-box state as a JCE struct whose only field, the user id, goes under
 * tag 0 in both WriteTo and ReadFrom.
 */
namespace ZENTERIX
{
	using System.Text;
	using Wup.Jce;
	
	public sealed class GetUserBoxInfoReq : Wup.Jce.JceStruct 
	{

		public UserId tId
		{
			get;set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os) 
		{
			_os.Write(tId, 0);
		}
		
		public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			tId = _is.Read(tId, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level) 
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
		}
	}
}
