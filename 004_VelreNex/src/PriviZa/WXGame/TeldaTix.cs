/*
 * Declares small Jce structures for the mini-game and ad-environment side. They cover an award
 * response that names an ad, a business and a task; a nickname, icon and mini-program record; two
 * award maps; an environment request and response; and an H5 ad opener. Each class writes and
 * reads the same tags in both directions. The request and the response both carry a request id
 * string on tag 0, and the response adds a string map of environment values.
 */
using System.Collections.Generic;
using Wup.Jce;
using PriviZa.Landing;

namespace PriviZa.WXGame
{
    public class ADAwardRspInfo : JceStruct
    {
        public string sAdId { get; set; } = "";
        public int iBusiness { get; set; }
        public string sTaskId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            sAdId = ins.Read(sAdId, 0, false);
            iBusiness = ins.Read(iBusiness, 1, false);
            sTaskId = ins.Read(sTaskId, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(sAdId, 0, true);
            ous.Write(iBusiness, 1);
            ous.Write(sTaskId, 2, true);
        }
    }

    public class AddShortPlaysToHistory : JceStruct
    {
        /// <summary>
        /// These nullable strings have no initializer, so they are null until assigned or read.
        /// WriteTo hands them to the string overload as they are.
        /// </summary>
        public string? NickName { get; set; }
        public string? NickIcon { get; set; }
        public PriviZa.Landing.MiniPrograms? MiniProgramsInfo { get; set; }

        
        public override void ReadFrom(JceInputStream ins)
        {
            NickName = ins.Read(NickName, 0, false);
            NickIcon = ins.Read(NickIcon, 1, false);
            // The mini-program record is decoded through the nullable cast of the reader's result
            // on tag 2.
            MiniProgramsInfo = (MiniPrograms?)ins.Read(MiniProgramsInfo, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(NickName, 0, true);
            ous.Write(NickIcon, 1, true);
            ous.Write(MiniProgramsInfo, 2);
        }
    }

    public class ADTaskAwardInfo : JceStruct
    {
        /// <summary>
        /// mAward maps integers to integers and mpAdAwardParam maps strings to strings. Both start
        /// null and are encoded whole on tags 0 and 1.
        /// </summary>
        public Dictionary<int, int> mAward { get; set; }

        public Dictionary<string, string> mpAdAwardParam { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            mAward = (Dictionary<int, int>)ins.Read(mAward, 0, false);
            mpAdAwardParam = (Dictionary<string, string>)ins.Read(mpAdAwardParam, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(mAward, 0);
            ous.Write(mpAdAwardParam, 1);
        }
    }

    public class AdvEnvInfoReq : JceStruct
    {
        public string sReqId { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sReqId, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sReqId = _is.Read(sReqId, 0, false);
        }
    }

    public class AdvEnvInfoRsp : JceStruct
    {
        public string sReqId { get; set; } = "";
        /// <summary>
        /// Has no initializer, so it is null until ReadFrom fills it or a caller assigns it.
        /// </summary>
        public Dictionary<string, string> mapEnv { get; set; }
        
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sReqId, 0, true);
            _os.Write(mapEnv, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sReqId = _is.Read(sReqId, 0, false);
            mapEnv = (Dictionary<string, string>)_is.Read(mapEnv, 1, false);
        }
    }
    
    public class OpenH5Adv : JceStruct
    {
        public string sAdvInfo { get; set; } = "";
        /// <summary>
        /// Starts at -1 on construction. The sAdvInfo string on tag 0 is carried as text and not
        /// parsed here.
        /// </summary>
        public int iAdvType { get; set; } = -1;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAdvInfo, 0, true);
            _os.Write(iAdvType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAdvInfo = _is.Read(sAdvInfo, 0, false);
            iAdvType = _is.Read(iAdvType, 1, false);
        }
    }
}
