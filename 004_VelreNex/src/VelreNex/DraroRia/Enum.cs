namespace VelreNex.DraroRia
{
/// <summary>
/// CMD_ACTION
/// </summary>
public enum CMD_ACTION :int 
{
    /// <summary>
    /// Null_action = 0
    /// </summary>
    Null_action = 0, 
    /// <summary>
    /// Master_Rejection_of_orders = 1
    /// </summary>
    Master_Rejection_of_orders = 1, 
    /// <summary>
    /// Master_Refusal_of_refund = 2
    /// </summary>
    Master_Refusal_of_refund = 2, 
    /// <summary>
    /// Master_Prove_evidence = 3
    /// </summary>
    Master_Prove_evidence = 3, 
    /// <summary>
    /// Master_Confirmation_of_orders = 4
    /// </summary>
    Master_Confirmation_of_orders = 4, 
    /// <summary>
    /// Master_Immediate_service = 5
    /// </summary>
    Master_Immediate_service = 5, 
    /// <summary>
    /// Master_Agree_to_refund = 6
    /// </summary>
    Master_Agree_to_refund = 6, 
    /// <summary>
    /// Boss_Cancellation_of_order = 7
    /// </summary>
    Boss_Cancellation_of_order = 7, 
    /// <summary>
    /// Boss_Application_for_refund = 8
    /// </summary>
    Boss_Application_for_refund = 8, 
    /// <summary>
    /// Boss_Denial_of_service = 9
    /// </summary>
    Boss_Denial_of_service = 9, 
    /// <summary>
    /// Boss_Appeal = 10
    /// </summary>
    Boss_Appeal = 10, 
    /// <summary>
    /// Boss_Payment_of_orders = 11
    /// </summary>
    Boss_Payment_of_orders = 11, 
    /// <summary>
    /// Boss_Consent_service = 12
    /// </summary>
    Boss_Consent_service = 12, 
    /// <summary>
    /// Boss_Complete_the_order = 13
    /// </summary>
    Boss_Complete_the_order = 13, 
}


/// <summary>
/// EAppId
/// </summary>
public enum EAppId :int 
{
    /// <summary>
    /// EAppId_None = 0
    /// </summary>
    EAppId_None = 0, 
    /// <summary>
    /// EAppId_GameCenter = 1
    /// </summary>
    EAppId_GameCenter = 1, 
    /// <summary>
    /// EAppId_HomePage = 2
    /// </summary>
    EAppId_HomePage = 2, 
    /// <summary>
    /// EAppId_ClassPage = 3
    /// </summary>
    EAppId_ClassPage = 3, 
    /// <summary>
    /// EAppId_GameRoom = 4
    /// </summary>
    EAppId_GameRoom = 4, 
}


/// <summary>
/// PullFrom
/// </summary>
public enum PullFrom :int 
{
    /// <summary>
    /// FromNone = 0
    /// </summary>
    FromNone = 0, 
    /// <summary>
    /// FromSendGift = 1
    /// </summary>
    FromSendGift = 1, 
    /// <summary>
    /// FromOrderModule = 2
    /// </summary>
    FromOrderModule = 2, 
    /// <summary>
    /// FromApplet = 3
    /// </summary>
    FromApplet = 3, 
    /// <summary>
    /// FromChangeListen = 4
    /// </summary>
    FromChangeListen = 4, 
    /// <summary>
    /// FromFansGroup = 5
    /// </summary>
    FromFansGroup = 5, 
}


/// <summary>
/// ShowOrderDetailEnum
/// </summary>
public enum ShowOrderDetailEnum :int 
{
    /// <summary>
    /// hide = 0
    /// </summary>
    hide = 0, 
    /// <summary>
    /// show = 1
    /// </summary>
    show = 1, 
    /// <summary>
    /// update = 2
    /// </summary>
    update = 2, 
}


}
