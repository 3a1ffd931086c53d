/*
 * Lists the sources a mini program entry can come from; zero means none.
 */
using Wup.Jce;

namespace PriviZa.Landing
{
    public enum MiniProgramsSource
    {
        None = 0,
        ShortPlays = 1,
    }
}
