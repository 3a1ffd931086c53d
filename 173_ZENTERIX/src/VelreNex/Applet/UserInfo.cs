/*
 * Defines two tagged Jce structs for user records. UserLevelInfo holds four long experience values
 * at tags 0 to 3. UserNobleInfo holds ids, a validity value, a name and several int status fields
 * at tags 0 to 8. In both, WriteTo comes before ReadFrom but the tags match one to one, and every
 * read is optional with the current value as the fallback.
 */
using Wup.Jce; 
namespace VelreNex.Applet {
	public class UserLevelInfo : Wup.Jce.JceStruct { 
		public long lCurrLevelExp {
			get;
			set;
		}
		public long lNextLevelExp {
			get;
			set;
		}
		public long lDailyIncExp {
			get;
			set;
		}
		public long lNext2LevelExp {
			get;
			set;
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(lCurrLevelExp, 0);
			_os.Write(lNextLevelExp, 1);
			_os.Write(lDailyIncExp, 2);
			_os.Write(lNext2LevelExp, 3);
		}	
		public override void ReadFrom(Wup.Jce.JceInputStream _is){
			lCurrLevelExp = _is.Read(lCurrLevelExp, 0, false);
			lNextLevelExp = _is.Read(lNextLevelExp, 1, false);
			lDailyIncExp = _is.Read(lDailyIncExp, 2, false);
			lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
		}
	}

	/// <summary>
	/// sNobleName is the only string here and starts empty. lUid, lPid and lValidDate are longs and
	/// the remaining fields are ints, all defaulting to 0.
	/// </summary>
	public class UserNobleInfo : Wup.Jce.JceStruct { 
		public long lUid {
			get;
			set;
		}
		public long lPid {
			get;
			set;
		}
		public long lValidDate {
			get;
			set;
		}
		public string sNobleName {
			get;
			set;
		} = "";
		public int iNobleLevel {
			get;
			set;
		}
		public int iNoblePet {
			get;
			set;
		}
		public int iNobleStatus {
			get;
			set;
		}
		public int iNobleType {
			get;
			set;
		}
		public int iRemainDays {
			get;
			set;
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os){ 
			_os.Write(lUid, 0); 
			_os.Write(lPid, 1); 
			_os.Write(lValidDate, 2); 
			_os.Write(sNobleName, 3); 
			_os.Write(iNobleLevel, 4); 
			_os.Write(iNoblePet, 5); 
			_os.Write(iNobleStatus, 6); 
			_os.Write(iNobleType, 7); 
			_os.Write(iRemainDays, 8); 
			
		}	
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			lUid = _is.Read(lUid, 0, false);
			lPid = _is.Read(lPid, 1, false);
			lValidDate = _is.Read(lValidDate, 2, false);
			sNobleName = _is.Read(sNobleName, 3, false);
			iNobleLevel = _is.Read(iNobleLevel, 4, false);
			iNoblePet = _is.Read(iNoblePet, 5, false);
			iNobleStatus = _is.Read(iNobleStatus, 6, false);
			iNobleType = _is.Read(iNobleType, 7, false);
			iRemainDays = _is.Read(iRemainDays, 8, false);
		}
	}
}
