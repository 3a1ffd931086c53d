using System.Collections.Generic;
using Wup.Jce;
using PriviZa.Rsp;

namespace PriviZa
{
    /// <summary>
    /// 开始小游戏的状态，task状态
    /// </summary>
    public class OpenWXGameState : JceStruct
    {
        /// <summary>
        /// 不可能为空，任务融合，产生的一个随机字符串
        /// </summary>
        public string sAdenvReqUniqId { get; set; } = "";
        /// <summary>
        /// 任务类型 
        /// </summary>
        public int iTaskId { get; set; } = 0;
        /// <summary>
        /// 用来标记是那个业务
        /// </summary>
        public string sBizId { get; set; } = "";
        /// <summary>
        /// 展示类型
        /// </summary>
        public int process { get; set; } = 0;

        /// <summary>
        /// Tags 0 to 3 must stay in step with ReadFrom. Renumbering or reusing a tag breaks
        /// exchange with any peer that holds the old layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAdenvReqUniqId, 0, true);
            _os.Write(iTaskId, 1);
            _os.Write(sBizId, 2, true);
            _os.Write(process, 3);
        }

        /// <summary>
        /// Every field is optional on read. The current value is passed in as the fallback, so an
        /// absent tag leaves the property initializer in place: an empty string, or 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sAdenvReqUniqId = _is.Read(sAdenvReqUniqId, 0, false);
            iTaskId = _is.Read(iTaskId, 1, false);
            sBizId = _is.Read(sBizId, 2, false);
            process = _is.Read(process, 3, false);
        }
    }
}
