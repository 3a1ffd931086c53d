namespace ZENTERIX
{
    /// <summary>UserEventReq.eOp: entering or leaving the room.</summary>
    public enum EOp
    {
        E_op_In,
        E_op_Out,
    }
}
