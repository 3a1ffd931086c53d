#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 游戏上下行广播
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GameNoticeInfo : JceStruct 
    {
        public GameNoticeInfo()
        {
        }

        int _iGameId = 0;
        int _iGameStats = 0;
        long _lGameStarterUid = 0L;
        string _sGameName = "";
        long _lGameStarttime = 0L;
        string _sGameDescription = "";
        int _iStarterTotalGames = 0;
        int _iStarterUncloseGames = 0;
        int _iStarterCreditValue = 0;
        int _iExchangeCredit = 0;
        int _iBetType = 0;
        int _lGameBetOffTime = 0;
        int _iGameBetOffRetTime = 0;

        public int iGameId 
        {
            get {
                return _iGameId
                ;}
            set {
                _iGameId = value;
            }
        }
        public int iGameStats 
        {
            get {
                return _iGameStats
                ;}
            set {
                _iGameStats = value;
            }
        }
        public long lGameStarterUid 
        {
            get {
                return _lGameStarterUid
                ;}
            set {
                _lGameStarterUid = value;
            }
        }
        public string sGameName 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sGameName
                ;}
            set {
                _sGameName = value;
            }
#endif
        }
        public long lGameStarttime 
        {
            get {
                return _lGameStarttime
                ;}
            set {
                _lGameStarttime = value;
            }
        }
        public string sGameDescription 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sGameDescription
                ;}
            set {
                _sGameDescription = value;
            }
#endif
        }
        public List<GameUnitInfoV1> vGameUnitInfo { get; set; }
        public int iStarterTotalGames 
        {
            get {
                return _iStarterTotalGames
                ;}
            set {
                _iStarterTotalGames = value;
            }
        }
        public int iStarterUncloseGames 
        {
            get {
                return _iStarterUncloseGames
                ;}
            set {
                _iStarterUncloseGames = value;
            }
        }
        public int iStarterCreditValue 
        {
            get {
                return _iStarterCreditValue
                ;}
            set {
                _iStarterCreditValue = value;
            }
        }
        public int iExchangeCredit 
        {
            get {
                return _iExchangeCredit
                ;}
            set {
                _iExchangeCredit = value;
            }
        }
        public int iBetType 
        {
            get {
                return _iBetType
                ;}
            set {
                _iBetType = value;
            }
        }

        public int lGameBetOffTime 
        {
            get {
                return _lGameBetOffTime
                ;}
            set {
                _lGameBetOffTime = value;
            }
        }
        public int iGameBetOffRetTime 
        {
            get {
                return _iGameBetOffRetTime
                ;}
            set {
                _iGameBetOffRetTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(iGameStats, 1);
            _os.Write(lGameStarterUid, 2);
            _os.Write(sGameName, 3, true);
            _os.Write(lGameStarttime, 4);
            _os.Write(sGameDescription, 5, true);
            _os.Write(vGameUnitInfo, 6);
            _os.Write(iStarterTotalGames, 7);
            _os.Write(iStarterUncloseGames, 8);
            _os.Write(iStarterCreditValue, 9);
            _os.Write(iExchangeCredit, 10);
            _os.Write(iBetType, 11);
            _os.Write(lGameBetOffTime, 12);
            _os.Write(iGameBetOffRetTime, 13);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            iGameStats = _is.Read(iGameStats, 1, false);
            lGameStarterUid = _is.Read(lGameStarterUid, 2, false);
            sGameName = _is.Read(sGameName, 3, false);
            lGameStarttime = _is.Read(lGameStarttime, 4, false);
            sGameDescription = _is.Read(sGameDescription, 5, false);
            vGameUnitInfo = (List<GameUnitInfoV1>)_is.Read(vGameUnitInfo, 6, false);
            iStarterTotalGames = _is.Read(iStarterTotalGames, 7, false);
            iStarterUncloseGames = _is.Read(iStarterUncloseGames, 8, false);
            iStarterCreditValue = _is.Read(iStarterCreditValue, 9, false);
            iExchangeCredit = _is.Read(iExchangeCredit, 10, false);
            iBetType = _is.Read(iBetType, 11, false);
            lGameBetOffTime = _is.Read(lGameBetOffTime, 12, false);
            iGameBetOffRetTime = _is.Read(iGameBetOffRetTime, 13, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.iGameStats, "iGameStats");
            _ds.Display(this.lGameStarterUid, "lGameStarterUid");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.lGameStarttime, "lGameStarttime");
            _ds.Display(this.sGameDescription, "sGameDescription");
            _ds.Display(this.vGameUnitInfo, "vGameUnitInfo");
            _ds.Display(this.iStarterTotalGames, "iStarterTotalGames");
            _ds.Display(this.iStarterUncloseGames, "iStarterUncloseGames");
            _ds.Display(this.iStarterCreditValue, "iStarterCreditValue");
            _ds.Display(this.iExchangeCredit, "iExchangeCredit");
            _ds.Display(this.iBetType, "iBetType");
            _ds.Display(this.lGameBetOffTime, "lGameBetOffTime");
            _ds.Display(this.iGameBetOffRetTime, "iGameBetOffRetTime");
        }
    }
}
#pragma warning restore 612
