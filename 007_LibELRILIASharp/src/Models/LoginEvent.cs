/*
 * Maps the login_res object of a login message. HandleLoginEvent reads UiAction, Context, Uid,
 * ErrCode, Description and NextVerifies from it, and NextVerify describes a single extra
 * verification step.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace LibELRILIASharp.Models;

internal class LoginEvent : CommonEvent
{
    [JsonPropertyName("uid")]
    public ulong Uid { get; set; }

    [JsonPropertyName("yyid")]
    public ulong YYid { get; set; }

    [JsonPropertyName("passport")]
    public string Passport { get; set; } = "";

    [JsonPropertyName("mobile_mask")]
    public string MobileMask { get; set; } = "";

    [JsonPropertyName("email_mask")]
    public string EmailMask { get; set; } = "";
    
    [JsonPropertyName("new_user")]
    public int NewUser { get; set; }
    
    [JsonPropertyName("regOrigin")]
    public int RegOrigin { get; set; }

    [JsonPropertyName("credit")]
    public string Credit { get; set; } = "";

    [JsonPropertyName("url")]
    public string Url { get; set; } = "";

    [JsonPropertyName("userId")]
    public string UserId { get; set; } = "";

    [JsonPropertyName("userIdState")]
    public int UserIdState { get; set; }

    /// <summary>
    /// Null when the JSON has no next_verify, so readers must check for both null and empty;
    /// HandleVerify does this and reads only the first entry.
    /// </summary>
    [JsonPropertyName("next_verify")]
    public List<NextVerify>? NextVerifies { get; set; }

    [JsonPropertyName("thirdParams")]
    public ThirdPartyInfo? ThirdPartyInfo { get; set; }

    [JsonPropertyName("appCommonData")]
    public string AppCommonData { get; set; } = "";
}

/// <summary>
/// One verification step. HandleVerify acts only when Strategy is JumpUrl and DataType is WebUrl,
/// and then passes Data on as the URL of JumpUrlEvent.
/// </summary>
internal class NextVerify
{
    [JsonPropertyName("strategy")]
    public Strategy Strategy { get; set; }

    [JsonPropertyName("data_type")]
    public NextVerifyDataType DataType { get; set; }

    [JsonPropertyName("select_title")]
    public string SelectTitle { get; set; } = "";

    [JsonPropertyName("box_high")]
    public int BoxHigh { get; set; }

    [JsonPropertyName("box_length")]
    public int BoxLength { get; set; }

    [JsonPropertyName("prompt_title")]
    public string PromptTitle { get; set; } = "";

    [JsonPropertyName("prompt_content")]
    public string PromptContent { get; set; } = "";

    [JsonPropertyName("data")]
    public string Data { get; set; } = "";
}
