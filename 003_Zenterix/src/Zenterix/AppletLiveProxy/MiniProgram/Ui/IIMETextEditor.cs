using System.Windows;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    /// <summary>
    /// What the input method needs from a control that draws its own text: font, editor and caret
    /// positions in points, and the factor that maps them to screen pixels.
    /// </summary>
    internal interface IIMETextEditor
    {
        string GetFontFamilyName();

        int GetFontSize();

        Point GetTextEditorLeftTop();

        Point GetCaretLeftTop();

        double GetDpiScale();
    }
}
