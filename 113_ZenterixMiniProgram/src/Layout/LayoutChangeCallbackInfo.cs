/*
 * Pairs an API property with the name of the callback function tied to it; the name defaults to an
 * empty string.
 */
using Zenterix.MiniProgram.Api.Model;

namespace Zenterix.MiniProgram.Layout
{
    class LayoutChangeCallbackInfo
    {
        public ApiProperty CallbackApiProperty { get; set; }

        public string CallbackFunctionName { get; set; } = "";
    }
}
