/*
 * Defines sequentially laid out RECT and SIZE value types, so rectangles and sizes can be passed
 * to native calls with their fields in declaration order.
 */
using System.Runtime.InteropServices;
using BelvaTra.WebView.UI;
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;

namespace BelvaTra.WebView.Core;

/// <summary>
/// Sequential layout keeps Left, Top, Right and Bottom in this order in memory.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct RECT
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;

    public RECT(int left, int top, int right, int bottom)
    {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }
}

[StructLayout(LayoutKind.Sequential)]
internal struct SIZE
{
    public int cx;
    public int cy;

    public SIZE(int cx, int cy)
    {
        this.cx = cx;
        this.cy = cy;
    }
}
