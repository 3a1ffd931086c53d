namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// The engine's SDK actions the anchor frame answers: the engine asks for the jiaoyou live
    /// (answered with an enabled EnableFunction) and hands over the jiaoyou room (a PresenterIDInfo),
    /// as ModuleInterface.ActionType numbers them and 159's AnchorVM reads them.
    /// </summary>
    public enum AnchorProtoAction
    {
        GET_JIAOYOU_ROOM = (int)ModuleInterface.ActionType.TO_JIAOYOU_LIVE,
        REQUEST_ENABLE_JIAOYOU_LIVE = (int)ModuleInterface.ActionType.ENABLE_FUNCTION,
    }
}
