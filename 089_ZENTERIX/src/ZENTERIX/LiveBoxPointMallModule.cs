/*
 * Wraps a point-mall recommendation response as a single nested struct at tag 0. That response is
 * written, read and printed through its own methods.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// V3红包盒子二期 
    /// 积分中心活动功模块定义
    /// </summary>
    public sealed class LiveBoxPointMallModule : JceStruct
    {
        /// <summary>
        /// 积分中心活动功模块定义
        /// </summary>
        public GetPointMallRecommendListRsp tPointMall { get; set; }

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tPointMall, 0);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // Null on a fresh module and left null when tag 0 is missing. Otherwise the nested
            // response is decoded with its own ReadFrom.
            tPointMall = (GetPointMallRecommendListRsp)_is.Read(tPointMall, 0, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tPointMall, "tPointMall");
        }
    }
}
