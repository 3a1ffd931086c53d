/*
 * Holds four barrage display settings as ints under Jce tags 0 to 3. ReadFrom passes each field's
 * current value with a false flag.
 */
using Wup.Jce;

namespace Zenterix.WatchFrame.LocalProtocol
{
    public class LocalBarrageSettingInfo : JceStruct
    {
        public int iBarrageVisible; //弹幕是否显示 0 false 1 true
        public int iBarrageViewMode; //过滤模式，0：不过滤，1：只看关注主播和官方认证的人（即图标显示1001的），2：只看官方认证人（即认证官方）
        public int iBarrageTransparentMode; //弹幕透明度，0：无透明度，1：不透明平台，2：完全透明
        public int iFontSizeMode; //弹幕字体大小，0：小，1：中，2：大

        /// <summary>
        /// Tags here must match WriteTo one for one, or stored settings land in the wrong fields.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iBarrageVisible = _is.Read(this.iBarrageVisible, 0, false);
            this.iBarrageViewMode = _is.Read(this.iBarrageViewMode, 1, false);
            this.iBarrageTransparentMode = _is.Read(this.iBarrageTransparentMode, 2, false);
            this.iFontSizeMode = _is.Read(this.iFontSizeMode, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iBarrageVisible, 0);
            _os.Write(this.iBarrageViewMode, 1);
            _os.Write(this.iBarrageTransparentMode, 2);
            _os.Write(this.iFontSizeMode, 3);  
        }
    }
}
