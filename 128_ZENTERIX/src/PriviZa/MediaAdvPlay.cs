namespace PriviZa
{
    /// <summary>
    /// The off-air ad's first page kinds; FirstPage animates only MediaPreLoad. The value is not in
    /// the code.
    /// </summary>
    public enum EAdvOfflineFirstPageType
    {
        MediaPreLoad = 0,
    }

    /// <summary>
    /// An ad's play progress as its track reports carry it (PlayInfo.CurrentProgress); a skip
    /// reports 200. PlayStart is taken as the progress an unplayed ad reports (300, the home page
    /// card's default).
    /// </summary>
    public enum MediaAdvPlayProgress
    {
        PlayStart = 300,
    }
}
