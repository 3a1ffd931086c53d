/*
 * Defines the Jce request for a list of paid videos: a user id, a video title, a payment package
 * id and a map from video id to title. Both ReadFrom and WriteTo bind these to tags 0 through 3.
 * The map stays null until it is read or assigned.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 获取可看的视频列表如果是在开播列表
    /// </summary>
    public class ReqPayVideoUrlList : JceStruct
    {
        public long lPid { get; set; }    //   用户ID
        public string sVideoTitle { get; set; } = "";    //   视频名称
        public string sPaymentPackageId { get; set; } = ""; //   服务端生成的唯一支付ID
        public Dictionary<long, string> mpVid2Title { get; set; }   //  vid2 视频的标题

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sVideoTitle = _is.Read(sVideoTitle, 1, false);
            sPaymentPackageId = _is.Read(sPaymentPackageId, 2, false);
            mpVid2Title = (Dictionary<long, string>)_is.Read<Dictionary<long, string>>(mpVid2Title, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sVideoTitle, 1, false);
            _os.Write(sPaymentPackageId, 2, false);
            _os.Write(mpVid2Title, 3);
        }
    }
}
