/*
 * Declares the JCE message bodies for the SolvoVo module, each binding its properties to numbered
 * tags through matching ReadFrom and WriteTo methods. All reads pass false as the required flag,
 * so any tag missing from the input leaves the property's current value in place. EnterHomePage,
 * EnterVideoPage and EnterVocoPage preset a display name and a negative GameID, and EnterMatch
 * presets a name. Writing a freshly built instance of any of them sends those presets.
 * EnterHistoryPage and EnterSubscribe have empty bodies, so they encode no fields and their type
 * alone carries meaning.
 */
using System.Collections.Generic;
using System.Windows;
using Wup.Jce;

namespace VelreNex.SolvoVo
{

    /// <summary>
    /// A single int at tag 0 with no range check on the value.
    /// </summary>
    internal class ChangeVolume : Wup.Jce.JceStruct
    {
        public int Changed { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            Changed = _is.Read(Changed, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        { 
            _os.Write(Changed, 0);
        }
    }

    /// <summary>
    /// sNick and sAvatar have no initializers and are null until they are assigned or decoded.
    /// </summary>
    public class AnglePresenterInfo : Wup.Jce.JceStruct
    {
        public long lPid { get; set; }
        public string sNick { get; set; }
        public string sAvatar { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false); 
            sNick = _is.Read(sNick, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNick, 1, false);
            _os.Write(sAvatar, 2, false);
        }
    }


    /// <summary>
    /// A list of presenters at tag 0, where each element is decoded through AnglePresenterInfo's
    /// ReadFrom. iPlayNumber starts at 3 and stays 3 when tag 1 is missing from the input.
    /// </summary>
    public class EnterAngle : Wup.Jce.JceStruct
    {
        public List<AnglePresenterInfo> vPresenters { get; set; }
        public int iPlayNumber { get; set; } = 3;

        public override void ReadFrom(JceInputStream _is)
        {
            vPresenters = (List<AnglePresenterInfo>)_is.Read(vPresenters, 0, false);
            iPlayNumber = _is.Read(iPlayNumber, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vPresenters, 0);
            _os.Write(iPlayNumber, 1);
        }
    }

    /// <summary>
    /// Both methods are empty, so writing produces no fields and reading consumes nothing.
    /// </summary>
    internal class EnterHistoryPage : Wup.Jce.JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    /// <summary>
    /// Four tags with preset values. For example, decoding bytes that hold only tag 1 = 5 gives
    /// GameID 5 but keeps the preset GameName, bStartHide false and bStartAutoPlay true.
    /// </summary>
    internal class EnterHomePage : Wup.Jce.JceStruct
    {
        public string GameName { get; set; } = "首页";
        public int GameID { get; set; } = -102;
        public bool bStartHide { get; set; } = false;
        public bool bStartAutoPlay { get; set; } = true;

        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
            bStartHide =_is.Read(bStartHide, 2, false);
            bStartAutoPlay =_is.Read(bStartAutoPlay, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0, false);
            _os.Write(GameID, 1);
            _os.Write(bStartHide, 2);
            _os.Write(bStartAutoPlay, 3);
        }
    }



     

    internal class EnterMiniWnd : Wup.Jce.JceStruct
    {
        
        public int code { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            code = _is.Read(code, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(code, 0);
        }
    }


    /// <summary>
    /// Uses the same two-tag layout as the first two tags of EnterHomePage: a name string at tag 0
    /// and an integer id at tag 1, with its own presets.
    /// </summary>
    internal class EnterVideoPage : Wup.Jce.JceStruct
    {
        public string GameName { get; set; } = "视频";
        public int GameID { get; set; } = -104;

        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0, false);
            _os.Write(GameID, 1);
        }
    }

    /// <summary>
    /// Same name-and-id layout at tags 0 and 1, with its own preset name and a GameID of -103.
    /// </summary>
    internal class EnterVocoPage : Wup.Jce.JceStruct
    {
        public string GameName { get; set; } = "主播回放";
        public int GameID { get; set; } = -103;

        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0, false);
            _os.Write(GameID, 1);
        }
    }


    public class ExitAngle : Wup.Jce.JceStruct
    {
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }

    public class EnterSearch : Wup.Jce.JceStruct
    {
        public string sSearchKey { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sSearchKey = _is.Read(sSearchKey, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sSearchKey, 0, false);
        }
    }

    /// <summary>
    /// Has an empty body like EnterHistoryPage but is public rather than internal.
    /// </summary>
    public class EnterSubscribe : Wup.Jce.JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    /// <summary>
    /// sProName has no initializer, so it is null until it is assigned or decoded. The flag at tag
    /// 1 defaults to false.
    /// </summary>
    public class EnterUpdate : Wup.Jce.JceStruct
    {
        public string sProName { get; set; }
        public bool bHasShowRedpoint { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sProName = _is.Read(sProName, 0, false);
            bHasShowRedpoint = _is.Read(bHasShowRedpoint, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sProName, 0, false);
            _os.Write(bHasShowRedpoint, 1);
        }
    }


    public class RefreshPage : Wup.Jce.JceStruct
    {
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }


    /// <summary>
    /// A default-constructed ShowMainWindow writes true at tag 0, while ShowViewMgr below starts at
    /// false.
    /// </summary>
    internal class ShowMainWindow : Wup.Jce.JceStruct
    {
        public bool bShow { get; set; } = true;

        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }

    public class ShowViewMgr : Wup.Jce.JceStruct
    {
        public bool bShow { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }

    public class UpdateMainBackgroup : Wup.Jce.JceStruct
    {
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }


    public class UpdateTopMainWnd : Wup.Jce.JceStruct
    {
        public int iFrom { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iFrom = _is.Read(iFrom, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iFrom, 0);
        }
    }



    #region ##### 获取状态
    /// <summary>
    /// A boolean at tag 0 followed by an integer code at tag 1. Both default to false and 0 when
    /// their tags are absent.
    /// </summary>
    public class EnterAnchor : Wup.Jce.JceStruct
    {
        public bool bEnter { get; set; }
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            iCode = _is.Read(iCode, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(iCode, 1);
        }
    }


    public class EnterAudience : Wup.Jce.JceStruct
    {
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }

    /// <summary>
    /// The integer id comes first at tag 0 and the name at tag 1. sGameName has no initializer and
    /// starts as null.
    /// </summary>
    public class EnterLives : Wup.Jce.JceStruct
    {
        public int iGameId { get; set; }
        public string sGameName { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            sGameName = _is.Read(sGameName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(sGameName, 1, false);
        }
    }

    public class EnterClass : Wup.Jce.JceStruct
    {
        public string sClassName { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sClassName = _is.Read(sClassName, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sClassName, 0, false);
        }
    }


    /// <summary>
    /// Seven tags, with the boolean openMini at tag 4 between string fields. iSourceType starts at
    /// -1, so a message without tag 2 decodes with -1 rather than 0.
    /// </summary>
    public class EnterWatch : Wup.Jce.JceStruct
    {
        public bool bEnter { get; set; }
        public long lPid { get; set; }
        public int iSourceType { get; set; } = -1;
        public string sPassword { get; set; } = "";
        public bool openMini { get; set; } = false;
        public string sNick { get; set; } = "";
        public string sContext { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iSourceType = _is.Read(iSourceType, 2, false);
            sPassword = _is.Read(sPassword, 3, false);
            openMini = _is.Read(openMini, 4, false);
            sNick = _is.Read(sNick, 5, false);
            sContext = _is.Read(sContext, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(lPid, 1);
            _os.Write(iSourceType, 2);
            _os.Write(sPassword, 3, false);
            _os.Write(openMini, 4);
            _os.Write(sNick, 5, false);
            _os.Write(sContext, 6, false);
        }
    }


    /// <summary>
    /// GameName is declared first but bound to tag 1, so both methods handle iLastGameId at tag 0
    /// before it. A message missing tag 1 keeps the preset name.
    /// </summary>
    public class EnterMatch : Wup.Jce.JceStruct
    {
        public string GameName { get; set; } = "赛事直播";
        public int iLastGameId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iLastGameId = _is.Read(iLastGameId, 0, false);
            GameName = _is.Read(GameName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLastGameId, 0);
            _os.Write(GameName, 1, false);
        }
    }
    #endregion
}
