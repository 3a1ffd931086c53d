using System.Collections.Generic;
using Wup.Jce;
using VelreNex.MelveVex;

namespace VelreNex.Applet
{
    /// <summary>
    /// Unity礼物通知
    /// </summary>
    public class UnityGiftNotice : JceStruct
    {

        /// <summary>
        /// AR资源id(UnityGift必传)
        /// </summary>
        public int arResourceId { get; set; }

        /// <summary>
        /// 2D资源id
        /// </summary>
        public int spectrum2DResourceId { get; set; }

        /// <summary>
        /// 资源类型 0 AR 1 2D 2 fbx 3PC礼物
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// 非必须 透传礼物用户pid 未传为0
        /// </summary>
        public string userId { get; set; } = "";

        /// <summary>
        /// 非必须 透传pid 未传为0
        /// </summary>
        public long pid { get; set; }

        /// <summary>
        /// 透传配置信息
        /// 输入参数性质: 非必须
        /// 1.礼物对应的itemType  eg. mConfigs.put("iItemType", "1001");
        /// 2.烟花文件下载 key NoGame下的Android_Obb下Fireworks文件夹的Md5文件
        /// mConfigs.put("iFireworksStatus", "0"); 0 默认配置  1 下载完成 可以播放
        /// mConfigs.put("sFireworksId", "");2D 烟花需要透传烟花ID(eg: #20200911191040009078AABAA)
        /// mConfigs.put("sPropDiyView", "");点亮BBDiy道具发单图即可点亮BB,2D烟花需要传PressDirection这个入场方向
        /// </summary>
        public Dictionary<string, string> configs { get; set; } =
            new Dictionary<string, string>();

        /// <summary>
        /// 非必须 透传礼物用户头像
        /// </summary>
        public string sAvatar { get; set; } = "";

        /// <summary>
        /// 礼物连击数据(UnityGift必传)
        /// </summary>
        public GiftComboInfo tGiftComboInfo { get; set; } 

        /// <summary>
        /// 测试数据 可以用来验证礼物卡片展示
        /// </summary>
        public List<DiyContent> vDiyContent { get; set; }

        /// <summary>
        /// 礼物名称
        /// </summary>
        public string sPropName { get; set; } = "";

        /// <summary>
        /// 送礼用户昵称
        /// </summary>
        public string sNick { get; set; } = "";

        /// <summary>
        /// Field tags run from 0 to 10 in declaration order, and WriteTo uses the same sequence.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            arResourceId = (int)_is.Read(arResourceId, 0, false);
            spectrum2DResourceId = (int)_is.Read(spectrum2DResourceId, 1, false);
            type = (int)_is.Read(type, 2, false);
            userId = (string)_is.Read(userId, 3, false);
            pid = (long)_is.Read(pid, 4, false);
            // If tag 5 is missing, the empty dictionary from the initializer is kept, so configs
            // is non-null unless a null is assigned.
            configs = (Dictionary<string, string>)_is.Read(configs, 5, false);
            sAvatar = (string)_is.Read(sAvatar, 6, false);
            // tGiftComboInfo and vDiyContent have no initializer, so they stay null when tags 7
            // and 8 are absent. Gift playback dereferences tGiftComboInfo.
            tGiftComboInfo = (GiftComboInfo)_is.Read(tGiftComboInfo, 7, false);
            vDiyContent = (List<DiyContent>)_is.Read(vDiyContent, 8, false);
            sPropName = (string)_is.Read(sPropName, 9, false);
            sNick = (string)_is.Read(sNick, 10, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(arResourceId, 0);
            _os.Write(spectrum2DResourceId, 1);
            _os.Write(type, 2);
            _os.Write(userId, 3);
            _os.Write(pid, 4);
            _os.Write(configs, 5);
            _os.Write(sAvatar, 6);
            _os.Write(tGiftComboInfo, 7);
            _os.Write(vDiyContent, 8);
            _os.Write(sPropName, 9);
            _os.Write(sNick, 10);
        }
    }
}
