namespace Zenterix.PKPanel.Model
{
    /// <summary>
    /// MultiPKPanelInfo.iPKStatus, with the values PKViewModel's own comment gives.
    /// </summary>
    public enum PkStatus
    {
        EPKStatus_Null = 0,
        EPKStatus_Interact = 1,
        EPKStatus_WaitingReady = 2,
        EPKStatus_Huge = 3,
        EPKStatus_TempZu = 4,
        EPKStatus_End = 5,
    }

    /// <summary>
    /// MultiPKPanelInfo.iPKModeType. The code names only the team PK mode and gives no value for
    /// it; 1 is taken since 0 is the field's default, which a notice carrying no mode has.
    /// </summary>
    public enum PkMode
    {
        ePkGroupForce = 1,
    }
}
