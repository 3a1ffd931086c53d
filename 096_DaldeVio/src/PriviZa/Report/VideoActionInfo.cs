using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    public class VideoActionInfo : JceStruct
    {
        public int VideoAction
        {
            get;
            set;
        }

        public int VideoSizeType
        {
            get;
            set;
        }

        public int TotalPlayTime
        {
            get;
            set;
        }

        public int CurrentPlayTime
        {
            get;
            set;
        }

        public int IsHover
        {
            get;
            set;
        }

        public VideoHoverInfo HoverInfo
        {
            get;
            set;
        }

        public int MuteVoice
        {
            get;
            set;
        }

        public int IsUserTrigger
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream ins)
        {
            this.VideoAction = ins.Read(this.VideoAction, 0, false);
            this.VideoSizeType = ins.Read(this.VideoSizeType, 1, false);
            this.TotalPlayTime = ins.Read(this.TotalPlayTime, 2, false);
            this.CurrentPlayTime = ins.Read(this.CurrentPlayTime, 3, false);
            this.IsHover = ins.Read(this.IsHover, 4, false);
            this.HoverInfo = ins.Read<VideoHoverInfo>(this.HoverInfo, 5, false);
            this.MuteVoice = ins.Read(this.MuteVoice, 6, false);
            this.IsUserTrigger = ins.Read(this.IsUserTrigger, 7, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.VideoAction, 0);
            ous.Write(this.VideoSizeType, 1);
            ous.Write(this.TotalPlayTime, 2);
            ous.Write(this.CurrentPlayTime, 3);
            ous.Write(this.IsHover, 4);
            ous.Write(this.HoverInfo, 5);
            ous.Write(this.MuteVoice, 6);
            ous.Write(this.IsUserTrigger, 7);
        }
    }
}
