/*
 * Carries a text content payload that starts as an empty string rather than null.
 */
using BelvaTra;
using Newtonsoft.Json;
using BelvaTra.Net;
using System.IO.Compression;
using Newtonsoft.Json.Linq;


namespace Zenterix.MsgBus.UPWork
{
    public class SpeakContent
    {
        public string Content { get; set; } = "";
    }
}
