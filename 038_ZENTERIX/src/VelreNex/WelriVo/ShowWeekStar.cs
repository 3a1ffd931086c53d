//auto generated , do not change!!!
namespace VelreNex.WelriVo
{
	internal class ShowWeekStar : Wup.Jce.JceStruct
	{
		public ShowWeekStar()
		{
		}


				/// <summary>
		/// Properties
		/// </summary>
        public long lPid
		{
			get;set;
		}

					public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			// Tag 0 is optional. When it is missing, lPid keeps its current value, which is 0 on a
			// new instance.
			lPid = _is.Read(lPid, 0, false);
		}


		public override void WriteTo(Wup.Jce.JceOutputStream  _os) 
		{
			_os.Write(lPid, 0);
		}
		}
}
