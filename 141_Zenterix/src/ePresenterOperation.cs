namespace ZENTERIX
{
    /// <summary>
    /// Presenter operations: going on air is 1 and going offline is 2.
    /// </summary>
    public enum ePresenterOperation : int
    {
        PRESENTER_OPERATION_ONAIR = 1,
        PRESENTER_OPERATION_OFFLINE = 2,
    }
}
