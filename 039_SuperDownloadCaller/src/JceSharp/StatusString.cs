/*
 * Holds two status key names as string constants.
 */
namespace JceSharp
{
    internal class StatusString
    {
        public const string StatusResultCode = "STATUS_RESULT_CODE";
        public const string StatusResultDesc = "STATUS_RESULT_DESC";
    }
}
