/*
 * Defines a tagged Jce snapshot of a signed-in user, spread over tags 0 to 25. It holds identity,
 * nickname and avatar, counts and level data, profile text, login state with its token, guid and
 * cookie, and client identifiers. WriteTo and ReadFrom list the same 26 tags in the same order.
 * Each read is optional, so a partial message leaves the unread properties at their defaults of 0,
 * false or an empty string.
 */
using Wup.Jce;
namespace VelreNex.Applet { 
	public class LoginUserProfile : Wup.Jce.JceStruct {
		public long lUid {
			get;
			set;
		}
		public string sNickName {
			get;
			set;
		} = "";
		public string sAvatarUrl {
			get;
			set;
		} = "";
		public int iGender {
			get;
			set;
		}
		public long lYYId {
			get;
			set;
		}
		public int iCertified {
			get;
			set;
		}
		public int iSubscribedCount {
			get;
			set;
		}
		public int iSubscribeToCount {
			get;
			set;
		}
		public int iUserLevel {
			get;
			set;
		}
		public long lUserExp {
			get;
			set;
		}
		public int iBirthday {
			get;
			set;
		}
		public string sSign {
			get;
			set;
		} = "";
		public string sArea {
			get;
			set;
		} = "";
		public string sLocation {
			get;
			set;
		} = "";
		public string sRegisterTime {
			get;
			set;
		} = "";
		public int iFreezeTime {
			get;
			set;
		}
		public int iBindPhone {
			get;
			set;
		}
		public string sZenterixId {
			get;
			set;
		} = "";
		/// <summary>
		/// bLogined is carried as a boolean at tag 18 and defaults to false, so it stays false when
		/// that tag is absent from the input.
		/// </summary>
		public bool bLogined {
			get;
			set;
		}
		public string sToken {
			get;
			set;
		} = "";
		public int iTokenType {
			get;
			set;
		}
		public string sGuid {
			get;
			set;
		} = "";
		public string sCookie {
			get;
			set;
		} = "";
		public long lAnonymousUid {
			get;
			set;
		}
		public string sZenteRixUA {
			get;
			set;
		} = "";
		public string sQiMei36 {
			get;
			set;
		} = "";

		/// <summary>
		/// The tags run from 0 to 25 with no gaps. A new field needs the next free tag, 26, in both
		/// WriteTo and ReadFrom, or the two sides stop matching.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(lUid, 0);
			_os.Write(sNickName, 1);
			_os.Write(sAvatarUrl, 2);
			_os.Write(iGender, 3);
			_os.Write(lYYId, 4);
			_os.Write(iCertified, 5);
			_os.Write(iSubscribedCount, 6);
			_os.Write(iSubscribeToCount, 7);
			_os.Write(iUserLevel, 8);
			_os.Write(lUserExp, 9);
			_os.Write(iBirthday, 10);
			_os.Write(sSign, 11);
			_os.Write(sArea, 12);
			_os.Write(sLocation, 13);
			_os.Write(sRegisterTime, 14);
			_os.Write(iFreezeTime, 15);
			_os.Write(iBindPhone, 16);
			_os.Write(sZenterixId, 17);
			_os.Write(bLogined, 18);
			_os.Write(sToken, 19);
			_os.Write(iTokenType, 20);
			_os.Write(sGuid, 21);
			_os.Write(sCookie, 22);
			_os.Write(lAnonymousUid, 23);
			_os.Write(sZenteRixUA, 24);
			_os.Write(sQiMei36, 25);
		}	
		/// <summary>
		/// Each Read takes the property's current value as the fallback. Calling ReadFrom on a
		/// populated instance therefore keeps any value whose tag is missing from the input instead
		/// of clearing it.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is){
			lUid = _is.Read(lUid, 0, false);
			sNickName = _is.Read(sNickName, 1, false);
			sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
			iGender = _is.Read(iGender, 3, false);
			lYYId = _is.Read(lYYId, 4, false);
			iCertified = _is.Read(iCertified, 5, false);
			iSubscribedCount = _is.Read(iSubscribedCount, 6, false);
			iSubscribeToCount = _is.Read(iSubscribeToCount, 7, false);
			iUserLevel = _is.Read(iUserLevel, 8, false);
			lUserExp = _is.Read(lUserExp, 9, false);
			iBirthday = _is.Read(iBirthday, 10, false);
			sSign = _is.Read(sSign, 11, false);
			sArea = _is.Read(sArea, 12, false);
			sLocation = _is.Read(sLocation, 13, false);
			sRegisterTime = _is.Read(sRegisterTime, 14, false);
			iFreezeTime = _is.Read(iFreezeTime, 15, false);
			iBindPhone = _is.Read(iBindPhone, 16, false);
			sZenterixId = _is.Read(sZenterixId, 17, false);
			bLogined = _is.Read(bLogined, 18, false);
			sToken = _is.Read(sToken, 19, false);
			iTokenType = _is.Read(iTokenType, 20, false);
			sGuid = _is.Read(sGuid, 21, false);
			sCookie = _is.Read(sCookie, 22, false);
			lAnonymousUid = _is.Read(lAnonymousUid, 23, false);
			sZenteRixUA = _is.Read(sZenteRixUA, 24, false);
			sQiMei36 = _is.Read(sQiMei36, 25, false);
		}
	}
}
