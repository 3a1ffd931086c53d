/*
 * Payload of a login result, extending CommonEvent with account details. HandleLoginEvent uses
 * UiAction, Context, Uid, ErrCode and Description, and reads NextVerifies when the action is
 * NextVerify. The other fields are deserialized but not forwarded by the shown handlers.
 */
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class LoginEvent : CommonEvent
{
    [JsonPropertyName("uid")] public ulong Uid { get; set; }

    [JsonPropertyName("yyid")] public ulong YYid { get; set; }

    [JsonPropertyName("new_user")] public int NewUser { get; set; }

    [JsonPropertyName("regOrigin")] public int RegOrigin { get; set; }

    [JsonPropertyName("userIdState")] public int UserIdState { get; set; }

    [JsonPropertyName("passport")] public string Passport { get; set; } = "";

    [JsonPropertyName("mobile_mask")] public string MobileMask { get; set; } = "";

    [JsonPropertyName("email_mask")] public string EmailMask { get; set; } = "";

    [JsonPropertyName("credit")] public string Credit { get; set; } = "";

    [JsonPropertyName("url")] public string Url { get; set; } = "";

    [JsonPropertyName("userId")] public string UserId { get; set; } = "";

    [JsonPropertyName("appCommonData")] public string AppCommonData { get; set; } = "";

    /// <summary>
    /// Null when next_verify is absent, a case HandleVerify checks for before reading the first
    /// entry.
    /// </summary>
    [JsonPropertyName("next_verify")] public List<NextVerify>? NextVerifies { get; set; }

    [JsonPropertyName("thirdParams")] public ThirdPartyInfo? ThirdPartyInfo { get; set; }
}
