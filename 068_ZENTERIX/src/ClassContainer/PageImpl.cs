namespace Zenterix.ClassContainer
{
    using System.Windows.Controls;

    /// <summary>
    /// Entry that 076's ViewPage finds by name in Local\Zenterix.ViewFrame.ClassPage.dll.
    /// </summary>
    public class PageImpl
    {
        public static Page CreatePage()
        {
            return new ClassPage();
        }
    }
}
