using Newtonsoft.Json;

namespace Zenterix.Login.Statistics
{
    /// <summary>
    /// Base for statistics arguments.
    /// </summary>
    internal class StatisticsArgs
    {
        public override string ToString()
        {
            // Serializes the runtime object, so subclass properties such as Success appear in the
            // text.
            return JsonConvert.SerializeObject(this);
        }
    }
    
    internal class MethodResultArgs : StatisticsArgs
    {
        public bool Success { get; set; }
    }
}
