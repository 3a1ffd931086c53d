/*
 * Carries a nested GameLiveInfo, the sHlsUrl string, an int video sync time and a list of
 * VideoDefinition entries, serialized with Jce under tags 0 to 3 in that order. WriteTo, ReadFrom
 * and Display visit them in the same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    public sealed class GameLiveHlsInfo : JceStruct
    {
        private string _sHlsUrl;
        private int _iVideoSyncTime;

        public GameLiveHlsInfo()
        {
            // Only the URL gets a default; tGameInfo and vDefinitions start null and
            // iVideoSyncTime starts at 0.
            _sHlsUrl = "";
        }

        public GameLiveInfo tGameInfo { get; set; }

        public string sHlsUrl
        {
            get => _sHlsUrl;
            set => _sHlsUrl = value;
        }

        public int iVideoSyncTime
        {
            get => _iVideoSyncTime;
            set => _iVideoSyncTime = value;
        }

        public System.Collections.Generic.List<VideoDefinition> vDefinitions { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tGameInfo, 0);
            _os.Write(sHlsUrl, 1, true);
            _os.Write(iVideoSyncTime, 2);
            _os.Write(vDefinitions, 3);
        }

        /// <summary>
        /// The nested struct and list reads are cast to their concrete types. Every tag is
        /// optional, so absent tags leave the current values in place.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tGameInfo = (GameLiveInfo)_is.Read(tGameInfo, 0, false);
            sHlsUrl = _is.Read(sHlsUrl, 1, false);
            iVideoSyncTime = _is.Read(iVideoSyncTime, 2, false);
            vDefinitions = (System.Collections.Generic.List<VideoDefinition>)_is.Read(vDefinitions, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(tGameInfo, "tGameInfo");
            d.Display(sHlsUrl, "sHlsUrl");
            d.Display(iVideoSyncTime, "iVideoSyncTime");
            d.Display(vDefinitions, "vDefinitions");
        }
    }
}
