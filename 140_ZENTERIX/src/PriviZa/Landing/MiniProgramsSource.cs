/*
 * Enum of mini-program sources, where None is 0 and ShortPlays is 1.
 */
namespace PriviZa.Landing
{
    public enum MiniProgramsSource : int
    {
        None,
        ShortPlays = 1
    }
}
