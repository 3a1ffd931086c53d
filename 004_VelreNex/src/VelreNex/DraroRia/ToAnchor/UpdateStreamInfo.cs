/*
 * Wraps a list of JiaoYouStreamInfo entries as a single JCE list at tag 0. The list is written
 * through the object overload of Write and cast back from object on read. Because the list starts
 * empty, a message without tag 0 decodes to an empty list. Display prints it under the name
 * vStream.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace VelreNex.DraroRia.ToAnchor
{
    /// <summary>
    /// 通知主播同步流名的协议<para/>
    /// 由 直播服 发给 webProxy服
    /// 如果只推音频就不同步流名，所以该协议只包含视频
    /// </summary>
    public class UpdateStreamInfo : JceStruct
    {
        /// <summary>
        /// 要同步的流信息
        /// </summary>
        public List<VelreNex.DraroRia.ToAnchor.JiaoYouStreamInfo> vStream { get; set; } = new List<VelreNex.DraroRia.ToAnchor.JiaoYouStreamInfo>();
        public UpdateStreamInfo()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vStream, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vStream = ((List<VelreNex.DraroRia.ToAnchor.JiaoYouStreamInfo>)_is.Read(vStream, 0, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vStream, "vStream");
        }
    }
}
