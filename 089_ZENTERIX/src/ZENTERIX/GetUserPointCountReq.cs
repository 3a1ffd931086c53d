/*
 * Request message that carries only a user id. It is written and read at tag 0 and printed by
 * Display.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// 获取用户积分数
    /// </summary>
    public sealed class GetUserPointCountReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // An optional read: if tag 0 is absent, tId keeps its current value, which is null on
            // a new request.
            tId = (UserId)_is.Read(tId, 0, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
        }
    }
}
