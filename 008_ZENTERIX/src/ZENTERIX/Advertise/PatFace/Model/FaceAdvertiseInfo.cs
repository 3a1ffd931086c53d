using BelvaTra.UI;

namespace Zenterix.Advertise.PatFace.Model
{
    /// <summary>
    /// 拍脸广告信息类(当前是程序端自定义的,需要特殊处理参数规划)
    /// </summary>
    public class FaceAdvertiseInfo : ViewModelBase
    {
        /// <summary>
        /// 拍脸素材资源链接
        /// </summary>
        public string FaceAdvUrl { get; set; } = "";

        /// <summary>
        /// 默认图片路径,素材下载失败使用本图保底
        /// </summary>
        public string FaceAdvDefaultImgUrl { get; set; } = "";

        /// <summary>
        /// 拍脸类型
        /// </summary>
        public PriviZa.EFaceAdType FaceAdType { get; set; } = PriviZa.EFaceAdType.EFace_Ad_Type_None;
        
        /// <summary>
        /// 是否循环播放属性
        /// </summary>
        public bool IsLoop { get; set; }

        /// <summary>
        /// 游戏id
        /// </summary>
        public int GameId { get; set; }
    }
}
