namespace Zenterix.MiniProgram.Api.ClientApi.Parameters
{
    /// <summary>
    /// createSubView: param becomes the query of the popup's url.
    /// </summary>
    class CreateSubViewParam
    {
        public object param { get; set; }

        public int popupContainer { get; set; }

        public int level { get; set; }

        public int weight { get; set; }
    }

    /// <summary>
    /// destroySubView, hideSubView, showSubView: the id createSubView gave back.
    /// </summary>
    class PopupParam
    {
        public string popupId { get; set; }
    }

    /// <summary>
    /// Position and size as fractions of the layout panel.
    /// </summary>
    class SetLayoutParam
    {
        public double x { get; set; }

        public double y { get; set; }

        public double width { get; set; }

        public double height { get; set; }

        public double alpha { get; set; } = 1.0;

        public bool visible { get; set; }
    }
}
