/*
 * Speak message kinds: SpeakView is 0 and AddBarrage is 2. Value 1 is unnamed.
 */
namespace Zenterix.ChatView.Module.Speak
{
    public enum SpeakMessageType : int
    {
        SpeakView,
        AddBarrage = 2
    }
}
