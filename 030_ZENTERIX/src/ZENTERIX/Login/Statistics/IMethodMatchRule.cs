/*
 * Decides which start method a rule covers and which finish methods close it.
 */
namespace Zenterix.Login.Statistics
{
    internal interface IMethodMatchRule
    {
        bool IsMethod(SdkMethod sdkMethod);
        bool IsSameMethod(SdkMethod sdkMethod);
    }
}
