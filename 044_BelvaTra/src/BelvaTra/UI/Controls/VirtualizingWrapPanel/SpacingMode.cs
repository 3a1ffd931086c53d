namespace BelvaTra.UI.Controls.VirtualizingWrapPanel
{
    /// <summary>
    /// Where a row puts the width its items leave free.
    /// </summary>
    public enum SpacingMode
    {
        /// <summary>Items packed from the left, free width at the end.</summary>
        None,
        /// <summary>Free width spread evenly before, between and after the items.</summary>
        Uniform,
        /// <summary>Items packed together and centred, free width split between start and end.</summary>
        StartAndEndOnly,
    }
}
