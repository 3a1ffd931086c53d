namespace SynoTec.MiniProgram.Api.Message
{
    /// <summary>
    /// A message pushed to a mini program's page: its topic and content.
    /// </summary>
    public class TopicMessage
    {
        public string topic { get; set; }

        public object msg { get; set; }
    }
}
