/*
 * JSON request to register or unregister a named group; the bReg key maps to Register.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameService.GameService.Models.Requests;

internal class GroupRegistryRequest
{
    [JsonPropertyName("bReg")]
    public bool Register { get; set; }

    [JsonPropertyName("groupName")]
    public string GroupName { get; set; } = string.Empty;
}
