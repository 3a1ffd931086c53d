/*
 * Codes a mini-program source: ShortPlays is 1, None is 0.
 */
namespace PriviZa.Landing
{
    public enum MiniProgramsSource
    {
        None = 0,

        ShortPlays = 1
    }
}
