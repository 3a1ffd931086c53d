namespace Zenterix.Person.LocalUI
{
    /// <summary>
    /// The sort radios of the subscription page: UILibrary's image radio under the name the page's XAML uses.
    /// </summary>
    public class ImageRadio : BelvaTra.UILibrary.UI.ImageRadio
    {
    }
}
