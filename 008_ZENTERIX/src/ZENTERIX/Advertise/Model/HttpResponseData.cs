namespace Zenterix.Advertise.Model
{
    /// <summary>
    /// Http Response Result Data
    /// </summary>
    public class HttpResponseData
    {
        /// <summary>
        /// Status Code.
        /// </summary>
        public int StatusCode { get; set; }
        
        /// <summary>
        /// Content from response body.
        /// </summary>
        public string? Content { get; set; }
    }
}
