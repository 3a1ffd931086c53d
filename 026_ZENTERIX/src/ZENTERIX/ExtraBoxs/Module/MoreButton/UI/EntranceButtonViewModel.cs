/*
 * Holds the bindable state for one entrance button, built either from an applet item or from a
 * custom button item. The constructor sets the button type, which later decides how a click opens
 * the button. Every property raises change notification through ViewModelBase.Set. RefreshIcon
 * fills sEnterImage on the UI thread: first with a bundled default image shared by all instances,
 * then with the downloaded icon when sIcon is set.
 */
using BelvaTra.UI;
using System.Windows.Media.Imaging;
using System;

namespace Zenterix.ExtraBoxs.Module.MoreButton.UI
{
    public class EntranceButtonViewModel:ViewModelBase
    {
        private string _sUuid = "";
        private string _sIcon = "";
        private string _sName = "";
        private int _iButtonType=0; //互动通道按钮类型
        private bool _bShow = false; //是否显示
        private bool _bIsHot = false;//是否显示动态热点标记
        private int _iDiyId = 0;//自定义按钮ID
        private int _iWeight = 0; //互动通道按钮权重
        private int _iDictIntID = 0;
        private string _sDictStringID = "";

        /// <summary>
        /// Applet buttons keep the item's uuid and weight and use 0 as the custom id.
        /// </summary>
        public EntranceButtonViewModel(AppletButtonItem item)
        {
            iButtonType = (int)Zenterix.ExtraBoxs.ViewModel.EnumButtonType.ButtonApplet;
            bIsHot = false;
            bShow = item.bShow;//是否显示
            sIcon = item.sIcon;
            sName = item.sName;
            sUuid = item.sUuid;
            iWeight = item.iWeight;
            iDiyId = 0;
        }

        /// <summary>
        /// Custom buttons take the item's id and an empty uuid, and leave iWeight at its default of
        /// 0.
        /// </summary>
        public EntranceButtonViewModel(ExtraDiyButtonsItem item)
        {
            iButtonType = (int)Zenterix.ExtraBoxs.ViewModel.EnumButtonType.ButtonDiy;
            bIsHot = false;
            bShow = item.bShow;//是否显示
            sIcon = item.sIcon;
            sName = item.sName;
            sUuid = "";
            iDiyId = item.id;
        }

        public int iButtonType { get => _iButtonType; set => Set(ref _iButtonType, value); } //互动通道按钮类型
        public bool bShow { get => _bShow; set => Set(ref _bShow, value); } //是否显示
        public bool bIsHot { get => _bIsHot; set => Set(ref _bIsHot, value); } //是否显示动态热点标记
        public string sUuid { get => _sUuid; set => Set(ref _sUuid, value); }
        public string sIcon { get => _sIcon; set => Set(ref _sIcon, value); }
        public string sName { get => _sName; set => Set(ref _sName, value); }
        public int iDiyId { get => _iDiyId; set => Set(ref _iDiyId, value); } //自定义按钮ID
        public int iWeight { get => _iWeight; set => Set(ref _iWeight, value); } //权重
        public int iDictIntID { get => _iDictIntID; set => Set(ref _iDictIntID, value); }
        public string sDictStringID { get => _sDictStringID;set=> Set(ref _sDictStringID, value); }

        /// <summary>
        /// Runs asynchronously on the UI thread, so it returns before the image is set. The default
        /// image is applied only when no image has been set yet, so a later refresh keeps the last
        /// image until the download finishes. A null download result falls back to the default, and
        /// an empty sIcon leaves the current image as it is. Exceptions are logged and leave the
        /// image unchanged.
        /// </summary>
        public void RefreshIcon()
        {
            Helper.InvokeOnUIAsync(async () =>
            {
                try
                {
                    if (sEnterImage == null)
                    {
                        if(defaultIcon==null)
                            defaultIcon = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/DIYActivity/defaultEntryIcon.png");
                        sEnterImage = defaultIcon;
                    }
                    
                    if (!string.IsNullOrEmpty(sIcon))
                    {
                        // Requests the icon at width 60, saved to file under the extraBoxs
                        // business name.
                        var result = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                        {
                            Url = sIcon,
                            BusinessName = "extraBoxs",
                            ImageWidth= 60,
                            SaveFile =true
                        });

                        if (result != null)
                        {
                            sEnterImage = result;
                        }
                        else
                        {
                            if (defaultIcon == null)
                                defaultIcon = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/DIYActivity/defaultEntryIcon.png");
                            sEnterImage = defaultIcon;
                        }
                    }
                }
                catch (Exception ee)
                {
                    LogHelper.LogError(ee.Message);
                }
            });
        }

        //按钮图像
        private BitmapImage _sEnterImage;
        /// <summary>
        /// Static, so the bundled image is loaded once from the pack URI and reused by every
        /// button.
        /// </summary>
        private static BitmapImage defaultIcon = null;

        public BitmapImage sEnterImage { get => _sEnterImage; set => Set(ref _sEnterImage, value); }
    }
}
