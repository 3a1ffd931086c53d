namespace TorbeRen.MainFrame.ViewModel
{
    /// <summary>
    /// APP配置文件
    /// </summary>
    public class AppSetting
    {
        /// <summary>
        /// 最小化后显示模式1-顶部栏 2-任务栏
        /// </summary>
        public int MinShowMode { get; set; } = 0;

        /// <summary>
        /// 关闭窗口后显示模式0-退出 1-最小化
        /// </summary>
        public int CloseShowMode { get; set; } = 0;
        /// <summary>
        /// 解码器类型0-Softdeocod 1-Harddecoder
        /// </summary>
        public int DecoderType { get; set; } = 1;

        /// <summary>
        /// 是否接受陪玩下单提示窗
        /// </summary>
        public bool AcceptAccOrderWindow { get; set; } = true;

        public int SkinType { get; set; } = 1;

        /// <summary>
        /// The defaults here apply whenever the file is missing or lacks a field.
        /// </summary>
        public string sAnchorSignalType { get; set; } = "ws";
    }
}
