/*
 * Gives IME support the editor's font, the editor and caret positions, and the DPI scale.
 */
using System.Windows;

namespace SynoTec.MiniProgram.Layout.ImeSupport
{
    internal interface IIMETextEditor
    {
         string GetFontFamilyName();
        int GetFontSize();

        Point GetTextEditorLeftTop();

        Point GetCaretLeftTop();

        double GetDpiScale();
    }
}
