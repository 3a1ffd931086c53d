using System.Windows.Controls;

namespace Zenterix.WatchPageEx.ToolWnd.Module.MatchTeamViewAudio
{
    /// <summary>
    /// A team view's entry in the team view popup; its Tag holds the MatchTeamViewInfo it plays.
    /// </summary>
    public class MatchTeamViewButton : Button
    {
    }
}
