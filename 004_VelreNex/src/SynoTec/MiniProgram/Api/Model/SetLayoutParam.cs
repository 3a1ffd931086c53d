namespace SynoTec.MiniProgram.Api.Model
{
    /// <summary>
    /// setLayout: position and size as fractions of the layout panel, opacity, visibility and the
    /// animation the main client plays.
    /// </summary>
    public class SetLayoutParam
    {
        public double x { get; set; }

        public double y { get; set; }

        public double width { get; set; }

        public double height { get; set; }

        public double alpha { get; set; } = 1.0;

        public bool visible { get; set; }

        public int duration { get; set; }

        public bool animate { get; set; }
    }
}
