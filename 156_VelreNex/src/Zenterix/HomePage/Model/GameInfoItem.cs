/*
 * Bindable model of one live room card: title, streamer nickname and uid, audience count text,
 * cover image and display flags. Most properties go through Set. Index, bLive, iItemShowIndex,
 * lPresenterId and vLableList are plain auto-properties that announce no changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

using BelvaTra.UI;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// sAvatarUrl is a public field rather than a property, so WPF bindings cannot read it; code
    /// must set and read it directly.
    /// </summary>
    public class GameInfoItem : ViewModelBase
    {
        #region 字段

        /// <summary>
        /// 直播间标题
        /// </summary>
        private string _sLiveDesc = "";
        /// <summary>
        /// 主播向房头像URL
        /// </summary>
        public string sAvatarUrl = "";
        /// <summary>
        /// 主播昵称
        /// </summary>
        private string _sNick = "";
        /// <summary>
        /// 观众数
        /// </summary>
        private string _sAudienceCount = "";
        #endregion

        #region 属性

        /// <summary>
        /// 压缩换行符
        /// </summary>
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set
            {
                // Carriage returns and line feeds are dropped so a multi-line title shows as one
                // line; "a\r\nb" becomes "ab". A null value throws here, because Replace is called
                // on it.
                string sTemp = value.Replace("\r", "");
                sTemp = sTemp.Replace("\n", "");
                Set(nameof(sLiveDesc), ref _sLiveDesc, sTemp);
            }
        }
        public string sNick
        {
            get { return _sNick; }
            set
            {
                Set(nameof(sNick), ref _sNick, value);
            }
        }

        long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set
            {
                Set(nameof(lUid), ref _lUid, value);
            }
        }

        public string sAudienceCount
        {
            get { return _sAudienceCount; }
            set
            {
                Set(nameof(sAudienceCount), ref _sAudienceCount, value);
            }
        }

        public int Index { get; set; } = 0;

        bool _bShowAudienceCount = false;
        /// <summary>
        /// 是否需要显示观众数目
        /// </summary>
        public bool bShowAudienceCount
        {
            get { return _bShowAudienceCount; }
            set
            {
                Set(nameof(bShowAudienceCount), ref _bShowAudienceCount, value);
            }
        }

        bool _bSubscribe = false;
        /// <summary>
        /// 是否已经订阅
        /// 大部分用于热门预约直播
        /// </summary>
        public bool bSubscribe
        {
            get { return _bSubscribe; }
            set
            {
                Set(nameof(bSubscribe), ref _bSubscribe, value);
            }
        }
        /// <summary>
        /// 该数据是否来源于预约列表，如果是，那么外面有另外的逻辑进行控制
        /// </summary>
        public bool bLive
        {
            get;
            set;
        } = false;

        /// <summary>
        /// 结构顺序问题
        /// </summary>
        public int iItemShowIndex
        {
            get;
            set;
        } = 0;

        /// <summary>
        /// Holds the loaded cover image and stays null until a caller assigns one.
        /// </summary>
        BitmapImage _ImagePic = null;
        public BitmapImage ImagePic
        {
            get { return _ImagePic; }
            set
            {
                Set(nameof(ImagePic), ref _ImagePic, value);
            }
        }

        public long lPresenterId { get; set; } = 0;
        public List<string> vLableList { get; set; } = new List<string>();
        #endregion
    }


}
