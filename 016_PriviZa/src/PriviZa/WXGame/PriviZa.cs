/*
 * Defines Jce messages around mini-game ads: an award response record, a mini-program play-history
 * entry, task award maps, an ad environment request and response keyed by request id, and an H5 ad
 * payload. Each class writes and reads the same tags and reads every field as optional, so a
 * missing tag keeps the property's current value. String fields are passed to the output stream
 * with an extra true argument.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.WXGame
{
    /// <summary>
    /// 小游戏广告奖励信息
    /// </summary>
    public class ADAwardRspInfo : JceStruct
    {
        public string sAdId { get; set; } = "";
        public int iBusiness { get; set; }
        public string sTaskId { get; set; } = "";
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.sAdId = ins.Read(this.sAdId, 0, false);
            this.iBusiness = ins.Read(this.iBusiness, 1, false);
            this.sTaskId = ins.Read(this.sTaskId, 2, false);
            this.iReqId = ins.Read(this.iReqId, 3, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.sAdId, 0, true);
            ous.Write(this.iBusiness, 1);
            ous.Write(this.sTaskId, 2, true);
            ous.Write(this.iReqId, 3);
        }
    }

    /// <summary>
    /// 小程序播放历史记录
    /// </summary>
    public class AddShortPlaysToHistory : JceStruct
    {
        /// <summary>
        /// NickName and NickIcon have no initializer, unlike the strings in the other classes here,
        /// so they start as null.
        /// </summary>
        public string NickName { get; set; }
        public string NickIcon { get; set; }
        public Landing.MiniPrograms MiniProgramsInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            NickName = ins.Read(NickName, 0, false);
            NickIcon = ins.Read(NickIcon, 1, false);
            MiniProgramsInfo = (Landing.MiniPrograms)ins.Read(MiniProgramsInfo, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(NickName, 0, true);
            ous.Write(NickIcon, 1, true);
            // MiniProgramsInfo is cast to JceStruct so that the nested Landing.MiniPrograms
            // message is written with the struct overload at tag 2.
            ous.Write((JceStruct)MiniProgramsInfo, 2);
        }
    }

    /// <summary>
    /// 任务奖励
    /// </summary>
    public class ADTaskAwardInfo : JceStruct
    {
        /// <summary>
        /// mAward maps int to int and mpAdAwardParam maps string to string. Both are written
        /// through the IDictionary overload, at tags 0 and 1.
        /// </summary>
        public Dictionary<int, int> mAward { get; set; }
        public Dictionary<string, string> mpAdAwardParam { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.mAward = (Dictionary<int, int>)ins.Read(this.mAward, 0, false);
            this.mpAdAwardParam = (Dictionary<string, string>)ins.Read(this.mpAdAwardParam, 1, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((IDictionary)this.mAward, 0);
            ous.Write((IDictionary)this.mpAdAwardParam, 1);
        }
    }

    /// <summary>
    /// 广告环境信息
    /// </summary>
    public class AdvEnvInfoReq :JceStruct
    {
        public string sReqId { get; set; } = "";

        /// <summary>
        /// Writes the single request id at tag 0, the same tag AdvEnvInfoRsp uses for its own
        /// sReqId.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sReqId, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sReqId = _is.Read(this.sReqId, 0, false);
        }
    }

    public class AdvEnvInfoRsp : JceStruct
    {
        public string sReqId { get; set; } = "";
        public Dictionary<string, string> mapEnv { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sReqId, 0, true);
            _os.Write((IDictionary)this.mapEnv, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sReqId = _is.Read(this.sReqId, 0, false);
            // mapEnv is read through the generic Read<Dictionary<string, string>> overload, unlike
            // the non-generic reads used for maps elsewhere. The cast on the result matches that
            // same type.
            this.mapEnv = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mapEnv, 1, false);
        }
    }


    //H5广告数据
    public class OpenH5Adv : JceStruct
    {
        public string sAdvInfo { get; set; } = "";
        /// <summary>
        /// iAdvType defaults to -1, and a stream without tag 1 leaves it at -1 after ReadFrom.
        /// </summary>
        public int iAdvType { get; set; } = -1;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAdvInfo, 0, true);
            _os.Write(this.iAdvType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sAdvInfo = _is.Read(this.sAdvInfo, 0, false);
            this.iAdvType = _is.Read(this.iAdvType, 1, false);
        }
    }
}
