namespace ShareWXAppletMsg
{
    /// <summary>
    /// Kind of a message the mini-program pipe sends back: the answer to a request, an event
    /// pushed on its own, or an error.
    /// </summary>
    public enum ResponseCommandType : int
    {
        None = 0,
        Response = 1,
        EventCallBack = 2,
        Error = 3,
    }
}
