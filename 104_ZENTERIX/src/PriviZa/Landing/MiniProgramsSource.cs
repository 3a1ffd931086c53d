/*
 * Source tag for a mini-program opening: none, or short plays.
 */
namespace PriviZa.Landing
{
    public enum MiniProgramsSource
    {
        None = 0,
        ShortPlays = 1,
    }
}
