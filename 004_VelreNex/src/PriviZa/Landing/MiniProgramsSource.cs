namespace PriviZa.Landing
{
/// <summary>
/// MiniProgramsSource
/// </summary>
public enum MiniProgramsSource :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// ShortPlays = 1
    /// </summary>
    ShortPlays = 1, 
}


}
