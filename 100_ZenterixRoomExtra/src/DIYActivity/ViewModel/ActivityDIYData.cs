/*
 * Holds the bindable data for one DIY activity entry: its jump behaviour, the zip URLs and hash
 * for its resources, its display texts and entry image, and the DIY and H5 resource objects. Each
 * property keeps a private backing field and writes it by ref through ViewModelBase.Set under its
 * own name.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public class ActivityDIYData : ViewModelBase
    {
        private int _iRankId = 0;
        public int iRankId
        {
            get { return _iRankId; }
            set { Set(nameof(iRankId), ref _iRankId, value); }
        }

        private int _iBtnClickJump = 0;
        /// <summary>
        /// 按钮跳转类型
        /// </summary>
        public int iBtnClickJump
        {
            get { return _iBtnClickJump; }
            set { Set(nameof(iBtnClickJump), ref _iBtnClickJump, value); }
        }

        /// <summary>
        /// String defaults in this class are a single space, not empty, so a Length &gt; 0 check
        /// treats an unset value as present.
        /// </summary>
        private String _sJumpBrowserUrl = " ";
        /// <summary>
        /// 跳转的URL地址
        /// </summary>
        public string sJumpBrowserUrl
        {
            get { return _sJumpBrowserUrl; }
            set { Set(nameof(sJumpBrowserUrl), ref _sJumpBrowserUrl, value); }
        }

        /// <summary>
        /// Starts as an empty collection, so the list is not null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<String> _vResourceZipUrlList = new ObservableCollection<string>();
        /// <summary>
        /// 下载的地址
        /// </summary>
        public ObservableCollection<String> vResourceZipUrlList
        {
            get { return _vResourceZipUrlList; }
            set { Set(nameof(vResourceZipUrlList), ref _vResourceZipUrlList, value); }
        }

        private String _sHash = " ";
        /// <summary>
        /// hash值 取mainActivity接口取
        /// </summary>
        public String sHash
        {
            get { return _sHash; }
            set { Set(nameof(sHash), ref _sHash, value); }
        }

        private String _sH5Material = " ";
        public String sH5Material
        {
            get { return _sH5Material; }
            set { Set(nameof(sH5Material), ref _sH5Material, value); }
        }

        private String _sActName = " ";
        public String sActName
        {
            get { return _sActName; }
            set { Set(nameof(sActName), ref _sActName, value); }
        }

        String _sEnterIcon = " ";
        public String sEnterIcon
        {
            get { return _sEnterIcon; }
            set { Set(nameof(sEnterIcon), ref _sEnterIcon, value); }
        }

        /// <summary>
        /// Each instance loads the built-in default entry icon from this assembly's resources at
        /// construction and keeps it until the property is set.
        /// </summary>
        BitmapImage _sEnterImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/defaultEntryIcon.png"));
        public BitmapImage sEnterImage
        {
            get { return _sEnterImage; }
            set { Set(nameof(sEnterImage), ref _sEnterImage, value); }
        }

        private string _sEnterName = " ";
        public string sEnterName
        {
            get { return _sEnterName; }
            set { Set(nameof(sEnterName), ref _sEnterName, value); }
        }

        private int _iWeight;
        public int iWeight
        {
            get { return _iWeight; }
            set { Set(nameof(iWeight), ref _iWeight, value); }
        }

        private String _sBubbleTips = " ";
        public String sBubbleTips
        {
            get { return _sBubbleTips; }
            set { Set(nameof(sBubbleTips), ref _sBubbleTips, value); }
        }

        /// <summary>
        /// Created with the class defaults, so bindings see default sizes until the object is
        /// replaced.
        /// </summary>
        RankingViewDIYResourceData _tDIYResourceData = new RankingViewDIYResourceData();
        public RankingViewDIYResourceData tDIYResourceData
        {
            get { return _tDIYResourceData; }
            set { Set(nameof(tDIYResourceData), ref _tDIYResourceData, value); }
        }

        /// <summary>
        /// Starts with default sizes and built-in pack-URI images. DownloadH5Config hands its
        /// callback a new object of this type, built from the downloaded XML.
        /// </summary>
        RankingViewH5ResourceData _tH5ResourceData = new RankingViewH5ResourceData();
        public RankingViewH5ResourceData tH5ResourceData
        {
            get { return _tH5ResourceData; }
            set { Set(nameof(tH5ResourceData), ref _tH5ResourceData, value); }
        }
    }
}
