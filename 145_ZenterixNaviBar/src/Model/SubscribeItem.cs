/*
 * Holds one subscribed streamer entry for binding. Only sAvtar goes through ViewModelBase.Set and
 * so raises a property-change notification; every other property is a plain auto-property, so
 * changing it after the item is bound does not refresh the UI.
 */
using BelvaTra.UILibrary.Helper;


namespace Zenterix.NaviBar.Model
{
    class SubscribeItem : ViewModelBase
    {
        public long lUid
        {
            get;
            set;
        }
        public string sNick
        {
            get;
            set;
        }
        public string sGame
        {
            get;
            set;
        }


        string _sAvtar = "";
        public string sAvtar
        {
            get { return _sAvtar; }
            set
            {
                Set("sAvtar", ref _sAvtar, value);
            }
        }

        public string sCount
        {
            get;
            set;
        }
        public bool bLive
        {
            get;
            set;
        }
        public int iGameId
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string sLiveDesc
        {
            get;
            set;
        } = "";
        public int iGameType
        {
            get;
            set;
        }
        public long lEndTime
        {
            get;
            set;
        }
    }
}
