namespace TeldaVio
{
    /// <summary>
    /// Where a video source holds its frames: the player's shared memory, or a queue of copies.
    /// </summary>
    internal enum SourceType
    {
        IntPtrType,
        QueueCacheType
    }
}
