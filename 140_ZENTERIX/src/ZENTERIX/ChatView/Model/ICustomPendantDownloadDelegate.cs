namespace Zenterix.ChatView.Model
{
    /// <summary>
    /// 用于装饰Item的技能挂件的代理，用于提供下载挂件的生命周期
    /// </summary>
    public interface ICustomPendantDownloadDelegate
    {
        /// <summary>
        /// 下载成功
        /// </summary>
        /// <param name="callbackObj">通过酋长SDK启动下载图片时传入的回参，用于辅助判断下载的数据与UI的哪个Item是一致的。<para>
        /// 1、如果是多人连击的表情，为List<MultiClickModel>；<para>
        /// 2、如果是装饰头像的技能挂件，此备用参数可以为null，因为只有一个ItemSkillUI与之对应。
        /// </param>
        /// <param name="sImageUrl">下载图片的url</param>
        void OnDownloadSuccess(object callbackObj, string sImageUrl);

        /// <summary>
        /// 下载失败
        /// </summary>
        /// <param name="callbackObj">参加OnDownloadSuccess的说明</param>
        /// <param name="sImageUrl">下载图片的url</param>
        void OnDownloadFail(object callbackObj, string sImageUrl);
    }
}
