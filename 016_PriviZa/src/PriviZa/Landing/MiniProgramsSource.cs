/*
 * Mini-program source codes; None is 0 and ShortPlays is 1.
 */
namespace PriviZa.Landing {
    public enum MiniProgramsSource
    {
        None = 0,
        ShortPlays = 1, // 短剧
    }
}
