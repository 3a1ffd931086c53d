/*
 * Defines the JCE messages exchanged for cross-process game handling. A state request lists
 * package names, and its response holds one CrossGameStateInfo per game. A get-game request and
 * reply name a package, and an insert-game request carries a GameManageModel and is answered with
 * a single state entry. CrossGameMsgProtocol is an envelope that holds a protocol id, a request id
 * and a byte payload. Every type writes and reads each field under a fixed numeric tag, so
 * ReadFrom and WriteTo in a class must use the same tag for the same field.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ShareGameCenterMsg.CrossMsg
{
    public class CrossGamesStateReq : JceStruct
    {
        public List<string> vPackageNames { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // The list is read from tag 0 with the required flag set to false, so a message may
            // leave it out.
            vPackageNames = (List<string>)_is.Read<List<string>>((List<string>)vPackageNames, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vPackageNames, 0);
        }
    }

    public class CrossGamesStateRsp : JceStruct
    {
        /// <summary>
        /// One entry per game, and each entry has the shape of CrossGameStateInfo below.
        /// </summary>
        public List<CrossGameStateInfo> vGamesState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            vGamesState = (List<CrossGameStateInfo>)_is.Read<List<CrossGameStateInfo>>((List<CrossGameStateInfo>)vGamesState, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGamesState, 0);
        }
    }

    public class CrossGameStateInfo : JceStruct
    {
        public string sPackageName { get; set; }

        public GameState eGameState { get; set; }

        public float fDownloadProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sPackageName = _is.Read(sPackageName, 0, false);
            // The enum travels as its int value at tag 1, so both peers must share GameState's
            // numbering.
            eGameState = (GameState)_is.Read((int)eGameState, 1, false);
            // Progress is a float at tag 2, and nothing here checks its range.
            fDownloadProgress = _is.Read(fDownloadProgress, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPackageName, 0, true);
            _os.Write((int)eGameState, 1);
            _os.Write(fDownloadProgress, 2);
        }
    }

    public class CrossGetGameReq : JceStruct
    {
        public string sPackageName { get; set; }
        public GetGameCommand eCommand { get; set; }
        public MiniGameInfo MiniGameAdInfo { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sPackageName = _is.Read(sPackageName, 0, false);
            eCommand = (GetGameCommand)_is.Read((int)eCommand, 1, false);
            // The mini-game descriptor is nested as a whole struct at tag 2 and is defined with
            // GameBusinessMsgInfo.
            MiniGameAdInfo = (MiniGameInfo)_is.Read<MiniGameInfo>(MiniGameAdInfo, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPackageName, 0, true);
            _os.Write((int)eCommand, 1);
            _os.Write(MiniGameAdInfo, 2);
        }
    }

    public class CrossGetGameRsp : JceStruct
    {
        public string sPackageName{ get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sPackageName = _is.Read(sPackageName, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPackageName, 0, true);
        }
    }

    public class CrossInsertGameReq : JceStruct
    {
        public GameManageModel tGameInfo { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            tGameInfo = (GameManageModel)_is.Read<GameManageModel>(tGameInfo, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tGameInfo, 0);
        }
    }

    public class CrossInsertGameRsp : JceStruct
    {
        public CrossGameStateInfo tGameState { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            // The insert reply reuses CrossGameStateInfo, nested at tag 0, so it has the same
            // shape as one entry of CrossGamesStateRsp.
            tGameState = (CrossGameStateInfo)_is.Read<CrossGameStateInfo>(tGameState, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tGameState, 0);
        }
    }

    /// <summary>
    /// The envelope sits around another message: iProtocolId and iReqId are plain ints at tags 0
    /// and 2, and the payload sits between them at tag 1.
    /// </summary>
    public class CrossGameMsgProtocol : JceStruct
    {
        private int _iProtocolId = 0;
        private int _iReqId = 0;

        public int iProtocolId
        {
            get
            {
                return _iProtocolId;
            }
            set
            {
                _iProtocolId = value;
            }
        }

        /// <summary>
        /// The payload is carried as raw bytes at tag 1, and this class never decodes it.
        /// </summary>
        public List<byte> vData { get; set; }

        public int iReqId
        {
            get
            {
                return _iReqId;
            }
            set
            {
                _iReqId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags are written in ascending order 0, 1, 2, the same order ReadFrom reads them.
            _os.Write(iProtocolId, 0);
            _os.Write(vData, 1);
            _os.Write(iReqId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iProtocolId = _is.Read(iProtocolId, 0, false);
            vData = (List<byte>)_is.Read<List<byte>>(vData, 1, false);
            iReqId = _is.Read(iReqId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Builds a readable text dump for the given nesting level; of the types in this file,
            // only this one overrides Display.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iProtocolId, "iProtocolId");
            _ds.Display<byte>(vData, "vData");
            _ds.Display(iReqId, "iReqId");
        }
    }
}
