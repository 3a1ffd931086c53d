namespace Zenterix.CloudGame.Component
{
    /// <summary>
    /// Which view the cloud-game room shows: the game list, the queue, the queue's end, the game
    /// being played, or the game watched.
    /// </summary>
    public enum GameMode
    {
        Mode_List = 0,
        Mode_Queue,
        Mode_QueueFinish,
        Mode_Play,
        Mode_Audience
    }

    /// <summary>
    /// The steps of one game: picked, queued, started, connected to the stream and running, then
    /// stopped.
    /// </summary>
    public enum GameState
    {
        Stopped = 0,
        Ready,
        Queueing,
        ResumeQueue,
        Starting,
        Started,
        Connecting,
        Connected,
        Running,
        Disconnected,
        Reconnecting,
        Reconnected,
        Stopping
    }
}
