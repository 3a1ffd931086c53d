namespace Zenterix.GameCenter.Model
{
    // How a game download was started; the code gives no numbers.
    public enum AppGetModeEnum
    {
        NormalGet,
        OneClickGet,
        PreOrderGet
    }
}
