using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.Model.Effect
{
    /// <summary>
    /// A big gift played as a frame sequence; combos on the same sender, prop and combo id update
    /// the item that is playing.
    /// </summary>
    public class BigGiftSepicalEffectModel
    {
        public int iPropId { get; set; }
        public string sPropName { get; set; } = "";
        public string sNick { get; set; } = "";
        public long lUserId { get; set; }
        public long lComboId { get; set; }
        public int iFrameIndex { get; set; }
        public int iFrameCount { get; set; }
        public int iComboCount { get; set; }
        public int iNobleLevel { get; set; }
        public bool bIsGod { get; set; }
        public bool bCanUpdate { get; set; }
        public bool bUpdateState { get; set; }
        public bool bNeedReplay { get; set; }
        public WriteableBitmap numComboBitmap { get; set; }
        public int iNumImgCount { get; set; }
        public int iComboFrameIndex { get; set; }
    }

    /// <summary>
    /// The super big gift; it is played like the big gift.
    /// </summary>
    public class SuperEffectModel : BigGiftSepicalEffectModel
    {
    }

    public class NobleEffectModel
    {
        public int NobleLevel { get; set; }
        public string UserNick { get; set; } = "";
        public string NobleName { get; set; } = "";
        public string sAvatar { get; set; } = "";
    }

    public class ActivityEffectModel
    {
        public int iEffectId { get; set; }
    }

    /// <summary>
    /// A piece of DIY text of an effect; iType -1 marks a pooled slot that is not used.
    /// </summary>
    public class Contents
    {
        public int iType { get; set; }
        public int iColor { get; set; }
        public string sContent { get; set; } = "";
    }

    /// <summary>
    /// One laid-out image (iType 0) or text (iType 1) of an activity effect; -1 is unused.
    /// </summary>
    public class layoutCtrlInfo
    {
        public int iType { get; set; }
        public string sImageUrl { get; set; } = "";
        public string sContent { get; set; } = "";
        public int zIndex { get; set; }
        public Thickness posMargin { get; set; }
        public double iWidth { get; set; }
        public double iHeight { get; set; }
        public Geometry clipGeometry { get; set; }
        public int iFontColor { get; set; }
        public int iFontSize { get; set; }
        public int iTextAlignment { get; set; }
    }

    /// <summary>
    /// Layout of the DIY images and texts of an activity effect, as its config.json gives it.
    /// </summary>
    public class ActivityLayoutConfig
    {
        public List<ActivityLayoutImage> image { get; set; } = new List<ActivityLayoutImage>();
        public List<ActivityLayoutText> text { get; set; } = new List<ActivityLayoutText>();
    }

    public class ActivityLayoutImage
    {
        public string key { get; set; } = "";
        public int zIndex { get; set; }
        public int left { get; set; }
        public int top { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int type { get; set; }
    }

    public class ActivityLayoutText
    {
        public string key { get; set; } = "";
        public int zIndex { get; set; }
        public int left { get; set; }
        public int top { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int Align { get; set; }
        public int fontsize { get; set; }
    }

    /// <summary>
    /// An activity effect played from a video, with DIY avatars and texts laid over it.
    /// </summary>
    public class NewActivityEffectModel
    {
        public int iResourceId { get; set; }
        public long lSenderUid { get; set; }
        public long lComboSeqId { get; set; }
        public int iComboCount { get; set; }
        public int iFrameIndex { get; set; }
        public bool bNeedReplay { get; set; }
        public string sAvatar { get; set; } = "";
        public string sVideoPath { get; set; } = "";
        public bool bShowDiyContent { get; set; }
        public ObservableCollection<Contents> vDiyContent { get; set; } = new ObservableCollection<Contents>();
        public ObservableCollection<layoutCtrlInfo> vLayoutList { get; set; } = new ObservableCollection<layoutCtrlInfo>();
        public ActivityLayoutConfig jsonConfig { get; set; } = new ActivityLayoutConfig();
        public Dictionary<string, string> dictDiyAvatarUrl { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, Contents> dictDiyText { get; set; } = new Dictionary<string, Contents>();
    }

    /// <summary>
    /// Where the name, the avatar and the custom text of a custom-text gift are drawn, and how
    /// its frames are timed.
    /// </summary>
    public class CustomTextEffectConfig
    {
        public bool bIsDefault { get; set; } = true;
        public int iTotalDuration { get; set; }
        public int iFrameAmout { get; set; }
        public int iEnterEndIndex { get; set; }
        public int iHeadSize { get; set; }
        public int iHeadInLeft { get; set; }
        public int iHeadInTop { get; set; }
        public int iNameInLeft { get; set; }
        public int iNameInTop { get; set; }
        public int iNameFontSize { get; set; }
        public int iNameMaxWidth { get; set; }
        public int iIsNameTextCenter { get; set; }
        public int iUseNameShadow { get; set; }
        public string sNameColor { get; set; } = "#FFFFFF";
        public string sNameShadowColor { get; set; } = "#000000";
        public int iCustomTextInLeft { get; set; }
        public int iCustomTextInTop { get; set; }
        public int iCustomTextFontSize { get; set; }
        public int iCustomTextWidth { get; set; }
        public int iCustomTextShowPixel { get; set; }
        public int iIsCustomTextCenter { get; set; }
        public int iUseCustomTextShadow { get; set; }
        public string sCustomColor { get; set; } = "#FFFFFF";
        public string sCustomShadowColor { get; set; } = "#000000";
    }

    public class CustomTextEffectModel : BelvaTra.UI.ViewModelBase
    {
        public int iPropId { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public string sCustomText { get; set; } = "";
        public int iFrameIndex { get; set; }
        public int iTickSpan { get; set; } = 40;
        public int iCustomClipPixel { get; set; }
        public CustomTextEffectConfig config { get; set; } = new CustomTextEffectConfig();

        private Thickness _headMargin;
        public Thickness HeadMargin
        {
            get { return _headMargin; }
            set { SetProperty(ref _headMargin, value); }
        }
    }

    public class DiyEffectModel
    {
        public int iPropId { get; set; }
        public long lUserId { get; set; }
        public long lComboSeqId { get; set; }
        public int iComboCount { get; set; }
    }

    public class DiyMountsEffectModel
    {
        public long lUserId { get; set; }
        public int iMountsId { get; set; }
    }

    public class DoodleGiftEffectModel
    {
        public string sNick { get; set; } = "";
        public int iNobleLevel { get; set; }
        public bool bIsGod { get; set; }
        public IEnumerable vDoodleGifts { get; set; }
    }

    /// <summary>
    /// A gift whose effect an external applet plays (VAP): iExternalGiftPlayState of BigEffectVM
    /// follows the applet's connection.
    /// </summary>
    public class ExternalEffectModel
    {
        public int iPropId { get; set; }
        public int iResourceId { get; set; }
        public int iGiftType { get; set; }
        public long lUserId { get; set; }
        public long lComboId { get; set; }
        public int iComboCount { get; set; }
        public int iNobleLevel { get; set; }
        public string sNick { get; set; } = "";
        public string sPropName { get; set; } = "";
        public string sPropWebVapJson { get; set; } = "";
        public string sPropBigGiftWeb { get; set; } = "";
        public bool bIsPlaying { get; set; }
        public bool bNeedReplay { get; set; }
        public ObservableCollection<Contents> vDiyContent { get; set; } = new ObservableCollection<Contents>();
        public WriteableBitmap numComboBitmap { get; set; }
        public int iNumImgCount { get; set; }
        public int iComboFrameIndex { get; set; }

        /// <summary>Number of times the applet was asked to play this item.</summary>
        public int iNavigateTimes { get; private set; }

        /// <summary>Asks the applet to play the VAP of this item.</summary>
        public void VapNavigate()
        {
            iNavigateTimes++;
            LogHelper.LogInfo($"vap navigate propId={iPropId} resourceId={iResourceId} url={sPropBigGiftWeb}");
        }

        /// <summary>The applet did not connect in time: the play request goes out again.</summary>
        public void FailedSendToClient()
        {
            LogHelper.LogError($"vap applet not connected, retry propId={iPropId}");
            VapNavigate();
        }
    }
}
