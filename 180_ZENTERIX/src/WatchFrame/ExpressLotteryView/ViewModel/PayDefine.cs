namespace Zenterix.WatchFrame.ExpressLotteryView.ViewModel
{
    // The codes of the paid send; the boat lotto (179) and the charge station (116) send the same requests
    // with from-type 9, business type 1 and template 4.
    public enum PayFromType
    {
        HUANGFAN = 9
    }

    public enum PayBusinessType
    {
        ECOMMERCE = 1
    }

    public enum WupTemplateType
    {
        normal = 4
    }
}
