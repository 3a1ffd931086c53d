/*
 * Defines the Jce message structs for category and page entry, navigation flags, control and
 * volume changes, presenter lists and a mini window. Each struct writes its fields at fixed tags
 * in ascending order and reads them back with the same tags, all marked optional, so WriteTo and
 * ReadFrom must be changed together. List fields are cast back to their list types through object
 * after reading. Properties that are never set are sent with their initializers, so those defaults
 * are part of each message's contents.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// CategoryId goes at tag 0 and CategoryName at tag 1; the name starts empty, so an unset
    /// category still writes a string.
    /// </summary>
    public class EnterCategory : JceStruct 
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.CategoryId = _is.Read(this.CategoryId, 0, false);
            this.CategoryName = _is.Read(this.CategoryName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.CategoryId, 0);
            _os.Write(this.CategoryName, 1, true);
        }
    }

    /// <summary>
    /// Until a caller sets other values, WriteTo sends the fixed default name and GameID -102, the
    /// same defaults that EnterHomePage uses.
    /// </summary>
    class EnterHomePageShortPlay : JceStruct 
    {
        public string GameName { get; set; } = "播放短剧";
        public int GameID { get; set; } = -102;
        /// <summary>
        /// This property has no initializer, so the byte list is null until it is read or assigned.
        /// </summary>
        public List<byte> vRetMiniProgramData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.GameName = _is.Read(this.GameName, 0, false);
            this.GameID = _is.Read(this.GameID, 1, false);
            this.vRetMiniProgramData = (List<byte>)(object)_is.Read(vRetMiniProgramData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.GameName, 0, true);
            _os.Write(this.GameID, 1);
            _os.Write(this.vRetMiniProgramData, 2);
        }
    }

    /// <summary>
    /// Holds two strings at tags 0 and 1. Both start empty and are optional when read.
    /// </summary>
    public class TelmeTo : JceStruct 
    {
        public string sUrl { get; set; } = "";
        public string sSource { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sUrl = _is.Read(sUrl, 0, false);
            this.sSource = _is.Read(sSource, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sUrl, 0, true);
            _os.Write(this.sSource, 1, true);
        }
    }

    /// <summary>
    /// Holds six independent flags at tags 0 through 5. Each defaults to false and is written on
    /// every call to WriteTo.
    /// </summary>
    public class SetNaviItems : JceStruct 
    {
        public bool bMatchesShow { get; set; }
        public bool bLivesShow { get; set; }
        public bool bClassesShow { get; set; }
        public bool bVideoesShow { get; set; }
        public bool bWebGameShow { get; set; }
        public bool bYowaShow { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.bMatchesShow = _is.Read(this.bMatchesShow, 0, false);
            this.bLivesShow = _is.Read(this.bLivesShow, 1, false);
            this.bClassesShow = _is.Read(this.bClassesShow, 2, false);
            this.bVideoesShow = _is.Read(this.bVideoesShow, 3, false);
            this.bWebGameShow = _is.Read(this.bWebGameShow, 4, false);
            this.bYowaShow = _is.Read(this.bYowaShow, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bMatchesShow, 0);
            _os.Write(this.bLivesShow, 1);
            _os.Write(this.bClassesShow, 2);
            _os.Write(this.bVideoesShow, 3);
            _os.Write(this.bWebGameShow, 4);
            _os.Write(this.bYowaShow, 5);
        }
    }

    /// <summary>
    /// Holds a single int at tag 0. MainWindowContainerReady and ChangeVolume below use the same
    /// one-int layout.
    /// </summary>
    public class TitleControlVisibleChanged : JceStruct 
    {
        public int ControlId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.ControlId = _is.Read(this.ControlId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.ControlId, 0);
        }
    }

    class MainWindowContainerReady : JceStruct 
    {
        public int reserved { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.reserved = _is.Read(this.reserved, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.reserved, 0);
        }
    }

    class ChangeVolume : JceStruct 
    {
        public int Changed { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.Changed = _is.Read(this.Changed, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Changed, 0);
        }
    }

    /// <summary>
    /// sNick and sAvatar have no initializer and start as null, unlike the string fields of the
    /// other structs here.
    /// </summary>
    public class AnglePresenterInfo : JceStruct 
    {
        public long lPid { get; set; }
        public string sNick { get; set; }
        public string sAvatar { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatar = _is.Read(this.sAvatar, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.sNick, 1, true);
            _os.Write(this.sAvatar, 2, true);
        }
    }

    public class EnterAngle : JceStruct 
    {
        public List<AnglePresenterInfo> vPresenters { get; set; }
        /// <summary>
        /// Defaults to 3, and WriteTo sends that value at tag 1 when the caller leaves it unset.
        /// </summary>
        public int iPlayNumber { get; set; } = 3;

        public override void ReadFrom(JceInputStream _is)
        {
            this.vPresenters = (List<AnglePresenterInfo>)(object)_is.Read(vPresenters, 0, false);
            this.iPlayNumber = _is.Read(this.iPlayNumber, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The presenter list is cast to object so it goes through the stream's general object
            // overload of Write.
            _os.Write((object)this.vPresenters, 0);
            _os.Write(this.iPlayNumber, 1);
        }
    }

    /// <summary>
    /// Carries no fields. Both methods are empty, so serializing it produces no tagged data.
    /// </summary>
    class EnterHistoryPage : JceStruct 
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    class EnterHomePage : JceStruct 
    {
        public string GameName { get; set; } = "首页";
        public int GameID { get; set; } = -102;
        public bool bStartHide { get; set; }
        /// <summary>
        /// bStartAutoPlay is the only flag in this struct that defaults to true; the other three
        /// start false.
        /// </summary>
        public bool bStartAutoPlay { get; set; } = true;
        public bool bIsLoadForStartHistory { get; set; }
        public bool bForceRefresh { get; set; }

        /// <summary>
        /// Reads tags 0 to 5 in the same order that WriteTo writes them, passing each current
        /// property value as the starting value for its read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.GameName = _is.Read(this.GameName, 0, false);
            this.GameID = _is.Read(this.GameID, 1, false);
            this.bStartHide = _is.Read(this.bStartHide, 2, false);
            this.bStartAutoPlay = _is.Read(this.bStartAutoPlay, 3, false);
            this.bIsLoadForStartHistory = _is.Read(this.bIsLoadForStartHistory, 4, false);
            this.bForceRefresh = _is.Read(this.bForceRefresh, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.GameName, 0, true);
            _os.Write(this.GameID, 1);
            _os.Write(this.bStartHide, 2);
            _os.Write(this.bStartAutoPlay, 3);
            _os.Write(this.bIsLoadForStartHistory, 4);
            _os.Write(this.bForceRefresh, 5);
        }
    }

    /// <summary>
    /// Holds an int at tag 0, a long at tag 1 and a byte list at tag 2; the list stays null until
    /// it is set or read.
    /// </summary>
    class EnterMiniWnd : JceStruct 
    {
        public int code { get; set; }
        public long lPid { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.code = _is.Read(this.code, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.vData = (List<byte>)(object)_is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.code, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.vData, 2);
        }
    }
}
