/*
 * Holds one boolean setting, SendGiftTipBox, which is true unless set otherwise.
 */
using System.Text.Json;

namespace Zenterix.PropModule.Model
{
    class PropSetting
    {
        public bool SendGiftTipBox { get; set; } = true;
    }
}
