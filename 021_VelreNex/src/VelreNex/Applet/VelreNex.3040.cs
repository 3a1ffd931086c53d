/*
 * Holds three JceStruct messages: level values, noble status and a next-video request. Each writes
 * every property under a fixed tag in WriteTo and reads it back by the same tag in ReadFrom. None
 * overrides Display, and every read is optional, so a missing tag leaves the property with its
 * current value.
 */
namespace VelreNex.Applet
{
	public class UserLevelInfo : Wup.Jce.JceStruct
	{
		#region ajce-gen
		/// <summary>
		/// Four long values at tags 0 to 3. The code enforces no relation among them, such as
		/// lNextLevelExp exceeding lCurrLevelExp.
		/// </summary>
		public long lCurrLevelExp {get;set;}
		public long lNextLevelExp {get;set;}
		public long lDailyIncExp {get;set;}
		public long lNext2LevelExp {get;set;}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lCurrLevelExp, 0);
			_os.Write(this.lNextLevelExp, 1);
			_os.Write(this.lDailyIncExp, 2);
			_os.Write(this.lNext2LevelExp, 3);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lCurrLevelExp = _is.Read(lCurrLevelExp, 0, false);
			this.lNextLevelExp = _is.Read(lNextLevelExp, 1, false);
			this.lDailyIncExp = _is.Read(lDailyIncExp, 2, false);
			this.lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
		}
		#endregion
	}
	public class UserNobleInfo : Wup.Jce.JceStruct
	{
		#region ajce-gen
		public long lUid {get;set;}
		public long lPid {get;set;}
		public long lValidDate {get;set;}
		/// <summary>
		/// sNobleName is the only string here and defaults to "". The longs before it and the ints
		/// after it default to 0.
		/// </summary>
		public string sNobleName {get;set;} = "";
		public int iNobleLevel {get;set;}
		public int iNoblePet {get;set;}
		public int iNobleStatus {get;set;}
		public int iNobleType {get;set;}
		public int iRemainDays {get;set;}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.lValidDate, 2);
			_os.Write(this.sNobleName, 3, true);
			_os.Write(this.iNobleLevel, 4);
			_os.Write(this.iNoblePet, 5);
			_os.Write(this.iNobleStatus, 6);
			_os.Write(this.iNobleType, 7);
			_os.Write(this.iRemainDays, 8);
		}
		/// <summary>
		/// Reads follow the same tag order, 0 through 8, used by WriteTo, mixing long, string and
		/// int overloads.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUid = _is.Read(lUid, 0, false);
			this.lPid = _is.Read(lPid, 1, false);
			this.lValidDate = _is.Read(lValidDate, 2, false);
			this.sNobleName = _is.Read(sNobleName, 3, false);
			this.iNobleLevel = _is.Read(iNobleLevel, 4, false);
			this.iNoblePet = _is.Read(iNoblePet, 5, false);
			this.iNobleStatus = _is.Read(iNobleStatus, 6, false);
			this.iNobleType = _is.Read(iNobleType, 7, false);
			this.iRemainDays = _is.Read(iRemainDays, 8, false);
		}
		#endregion
	}
	public class GetNextVedioReq : Wup.Jce.JceStruct
	{
		#region ajce-gen
		public long lUId {get;set;}
		public int iMode {get;set;}
		public string sTaskId {get;set;} = "";
		/// <summary>
		/// iRound and iRoundMax are independent ints, and nothing here keeps iRound within
		/// iRoundMax.
		/// </summary>
		public int iRound {get;set;}
		public int iRoundMax {get;set;}
		public string sADuuid {get;set;} = "";
		public string sReqType {get;set;} = "";
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lUId, 0);
			_os.Write(this.iMode, 1);
			_os.Write(this.sTaskId, 2, true);
			_os.Write(this.iRound, 3);
			_os.Write(this.iRoundMax, 4);
			_os.Write(this.sADuuid, 5, true);
			_os.Write(this.sReqType, 6, true);
		}
		/// <summary>
		/// Decoding into a reused request keeps earlier values for tags absent from the input. For
		/// example, a sTaskId set before the call stays unchanged if tag 2 is missing.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUId = _is.Read(lUId, 0, false);
			this.iMode = _is.Read(iMode, 1, false);
			this.sTaskId = _is.Read(sTaskId, 2, false);
			this.iRound = _is.Read(iRound, 3, false);
			this.iRoundMax = _is.Read(iRoundMax, 4, false);
			this.sADuuid = _is.Read(sADuuid, 5, false);
			this.sReqType = _is.Read(sReqType, 6, false);
		}
		#endregion
	}
}
