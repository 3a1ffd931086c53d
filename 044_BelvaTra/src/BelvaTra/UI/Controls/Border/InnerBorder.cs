namespace BelvaTra.UI.Controls.Border
{
    public class InnerBorder : System.Windows.Controls.Border
    {
    }
}
