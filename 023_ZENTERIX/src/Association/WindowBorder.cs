namespace Zenterix.Association
{
    /// <summary>
    /// The edges a size grip drags, as the bits its DataContext holds (left 8, top 4, right 2, bottom 1).
    /// </summary>
    internal enum WindowBorder
    {
        bottom = 1,
        right = 2,
        top = 4,
        left = 8,
    }
}
