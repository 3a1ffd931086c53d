/*
 * Game hall layout style: Default 0 or CustomMade 1.
 */
namespace Zenterix.ChatView.Module.GameHall.Model
{
    public enum GameHallStyle : int
    {
        Default,
        CustomMade
    }
}
