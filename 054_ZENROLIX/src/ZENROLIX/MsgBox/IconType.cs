/*
 * Icon kinds for message boxes, implicitly valued 0, 1 and 2.
 */
using System.Windows;

namespace ZENROLIX.MsgBox
{
    public enum IconType
    {
        Information,
        Warning,
        Error,
    }
}
