namespace CP.MainFrame.Module.Public.Model
{
    // The UIDispatcher messages of DraviTec's title bar and its search popup.
    public class CloseSearchPopup
    {
    }

    public class ClickHistoryItem
    {
        public string sKey { get; set; } = "";
    }

    public class SearchGame
    {
        public string sKey { get; set; } = "";
    }

    public class ShowGameDetail
    {
    }

    // The report parameter of a click counted by user.
    public class ReportOnlyUidRC
    {
        public string uid { get; set; } = "";
    }
}
