using System.Windows.Controls;

namespace Zenterix.LivesPage.LocalUI
{
    /// <summary>
    /// A filter tag of the live list; its Tag holds the LiveTagItem.
    /// </summary>
    public class ClassMarkRadio : RadioButton
    {
    }
}
