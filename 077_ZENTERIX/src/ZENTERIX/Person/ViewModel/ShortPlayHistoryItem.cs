using BelvaTra.UI;
using PriviZa.Landing;
using System;
using System.Text.Json.Serialization;
using System.Windows.Media.Imaging;

namespace Zenterix.Person.ViewModel
{
    /// <summary>
    /// 短剧观看记录：写入 ShortPlayHistory.config 的一条，小程序信息以 Base64 保存。
    /// </summary>
    public class ShortPlayHistoryItem : ViewModelBase
    {
        public string AppId { get; set; } = "";
        public long Uid { get; set; }
        public string Name { get; set; } = "";
        public string IconUrl { get; set; } = "";
        public DateTime RecordTime { get; set; }
        public string MiniProgramInfoBase64 { get; set; } = "";

        [JsonIgnore]
        public MiniPrograms MiniProgramInfo { get; set; }

        private BitmapImage _icon;
        [JsonIgnore]
        public BitmapImage Icon
        {
            get { return _icon; }
            set { Set(ref _icon, value); }
        }

        public ShortPlayHistoryItem()
        {
        }

        public ShortPlayHistoryItem(string appId, long uid, string name, string iconUrl, DateTime recordTime, string miniProgramInfoBase64)
        {
            AppId = appId;
            Uid = uid;
            Name = name;
            IconUrl = iconUrl;
            RecordTime = recordTime;
            MiniProgramInfoBase64 = miniProgramInfoBase64;
        }
    }
}
