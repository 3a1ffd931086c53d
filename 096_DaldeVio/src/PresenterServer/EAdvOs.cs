namespace PresenterServer
{
    /// <summary>Client os sent in ConfigReq.os.</summary>
    public enum EAdvOs
    {
        Pc,
    }
}
