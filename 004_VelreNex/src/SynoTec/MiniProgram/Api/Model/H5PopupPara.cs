namespace SynoTec.MiniProgram.Api.Model
{
    /// <summary>
    /// A mini program's H5 popup: its name, size, whether it has a title bar, and the drag area of
    /// a popup without one.
    /// </summary>
    public class H5PopupPara
    {
        public class Layout
        {
            public int x { get; set; }
            public int y { get; set; }
            public int width { get; set; }
            public int height { get; set; }
        }

        public class DragHandleLayout : Layout
        {
            public string backgroundColor { get; set; }
        }

        public string name { get; set; }

        public string url { get; set; }

        public bool titlelbar { get; set; }

        public Layout layout { get; set; } = new Layout();

        public DragHandleLayout dragHandleLayout { get; set; } = new DragHandleLayout();
    }
}
