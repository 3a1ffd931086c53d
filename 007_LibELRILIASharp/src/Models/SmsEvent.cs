/*
 * Holds the sendsms_res payload; only ErrCode and Description reach SmsFailEvent.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class SmsEvent: CommonEvent
{
    [JsonPropertyName("next_verify")]
    public List<NextVerify>? NextVerifies { get; set; }
}
