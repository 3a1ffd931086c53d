namespace Zenterix.AnchorPage.ViewModel
{
    public partial class AnchorPageVM
    {
        /// <summary>
        /// The game and source type of the live the presenter module reports; the jiaoyou page
        /// sends them with its room changes.
        /// </summary>
        public int m_iGameId => ProcessMgr.Instance.iGameId;
        public int m_iSourceType => ProcessMgr.Instance.iSourceType;
    }
}
