/*
 * Maps a banner model object to the view that shows it. A GiftWorldBannerModel gets a
 * GiftWorldBannerLayout and a BannerNotice gets an ActiveBannerLayout, each with the model set as
 * its DataContext.
 */
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Interface;
using ZENTERIX;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;

namespace Zenterix.WatchFrame.GiftWorldBanner.Banner.Factory
{
    class BannerItemFactory
    {
        /// <summary>
        /// 创建world类型的
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static BannerItemInter CreateItem(object model)
        {
            try
            {
                // Types are compared exactly, so a subclass of either model matches neither branch
                // and gets null. A null model throws inside the try and also ends in null.
                if (model.GetType() == typeof(GiftWorldBannerModel))
                {
                    return new GiftWorldBannerLayout() { DataContext = model};
                }
                else if(model.GetType()== typeof(BannerNotice))
                {
                    return new ActiveBannerLayout() { DataContext = model };
                }
            }
            catch (System.Exception ex)
            {
               
            }
            return null;
        }
    }
}
