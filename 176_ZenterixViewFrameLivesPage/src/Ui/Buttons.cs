using System.Windows.Controls;

namespace Zenterix.ViewFrame.LivesPage.Ui
{
    // The banner arrows and the tag row's buttons; their look was in the skins, which the tree lacks.
    public class IconButton : Button
    {
    }

    public class ClassMarkRadio : RadioButton
    {
    }

    public class GamePageTagItemCtrl : Button
    {
    }
}
