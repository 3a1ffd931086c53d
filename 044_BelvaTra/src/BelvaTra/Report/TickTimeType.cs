namespace BelvaTra.Report
{
    public enum TickTimeType
    {
        None,
        Begin,
        Continue,
        End
    }
}
