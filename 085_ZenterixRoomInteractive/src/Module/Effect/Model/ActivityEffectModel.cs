/*
 * Queue entry holding the positive effect id of an activity broadcast.
 */
namespace Zenterix.RoomInteractive.Module.Effect.Model
{
    public class ActivityEffectModel
    {
        public int iEffectId { get; set; }
    }
}
