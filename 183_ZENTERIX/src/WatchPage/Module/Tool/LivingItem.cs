/*
 * Data holder for one entry of a live list. Only sVideoCaptureUrl raises change notification,
 * through its backing field declared further down; the rest are plain auto-properties.
 */
using BelvaTra.UI;
using System.Windows;
using Wup;

// 直播列表的Model

namespace Zenterix.WatchPage.Module.Tool
{
    public class LivingItem : ViewModelBase
    {
        public long lPid
        {
            get;
            set;
        }

        public long lChannelId
        {
            get; 
            set;
        }
        public long lSubchannel
        {
            get; 
            set;
        }
        public int iGameId
        {
            get; 
            set;
        }

        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set { Set(() => sVideoCaptureUrl, ref _sVideoCaptureUrl, value); }
        }


        /// <summary>
        /// Defaults to the text 0 and is stored exactly as given, without the 万 or 亿 formatting
        /// that AssoItem applies.
        /// </summary>
        public string sPopularity
        {
            get;
            set;
        } = "0";

        public string sNick
        {
            get;
            set;
        } = "";

        public string sLiveDesc
        {
            get;
            set;
        } = "";
        private string _sVideoCaptureUrl = "";
        public string sAvatar
        {
            get;
            set;
        } = "";
    }

}
