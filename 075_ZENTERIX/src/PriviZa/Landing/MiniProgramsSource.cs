using Wup.Jce;
using Wup.Jce.Attrs;

namespace PriviZa.Landing
{
    public enum MiniProgramsSource
    {
        None = 0,
        ShortPlays = 1,
    }
}
