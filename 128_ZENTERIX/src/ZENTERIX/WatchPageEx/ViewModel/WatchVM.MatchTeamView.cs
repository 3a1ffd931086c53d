using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenterix.WatchPageEx.ToolWnd.Module.MatchTeamViewAudio;

namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// The match's team views the team view popup offers, and the one playing. Nothing in the
        /// code places or opens that popup (MatchTeamViewAudioPopup).
        /// </summary>
        public ObservableCollection<MatchTeamViewInfo> vMatchTeamViews { get; set; } = new ObservableCollection<MatchTeamViewInfo>();
        public MatchTeamViewInfo curSelectViewItem { get; set; } = new MatchTeamViewInfo();

        private int _iMatchTeamVolume = 50;
        public int iMatchTeamVolume
        {
            get => _iMatchTeamVolume;
            set => Set(nameof(iMatchTeamVolume), ref _iMatchTeamVolume, value);
        }

        /// <summary>
        /// Plays the selected view's main stream from the room's lines; a team view's own audio
        /// stream is named for the captions (which follow it in team audio mode).
        /// </summary>
        public void PlayMatchViewVideo()
        {
            var view = curSelectViewItem;
            if (view == null)
                return;
            sCaptionStreamName = eMatchAudioType == MatchAudioMode.kTeamAudio ? view.sMainSteamName : "";
            foreach (var line in vLineItems)
            {
                foreach (var stream in line.vStreamItems)
                {
                    if (stream.StreamInfo?.sStreamName == view.sMainSteamName)
                    {
                        PlayStreamItem(stream, "", 0, "");
                        return;
                    }
                }
            }
            LogHelper.LogError("team view stream not in the room's lines: " + view.sMainSteamName);
        }

        public List<Tuple<string, string>> GetTeamViewReportParam(MatchTeamViewInfo info)
        {
            return new List<Tuple<string, string>>
            {
                new Tuple<string, string>("anchor_uid", lCurPid.ToString()),
                new Tuple<string, string>("game_id", iCurGameid.ToString()),
                new Tuple<string, string>("team_id", info.lTeamId.ToString()),
                new Tuple<string, string>("view_name", info.sShowName),
            };
        }
    }
}
