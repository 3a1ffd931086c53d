namespace SynoTec.MiniProgram.Api.Model
{
    /// <summary>
    /// The energy bean web window a mini program opens: its url and size.
    /// </summary>
    public class EnergyBeanH5WindowParam
    {
        public string url { get; set; }

        public int width { get; set; }

        public int height { get; set; }
    }
}
