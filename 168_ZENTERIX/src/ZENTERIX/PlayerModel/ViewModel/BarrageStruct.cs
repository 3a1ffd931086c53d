/*
 * Holds a set of display settings as plain settable properties that the constructor fills in one
 * to one, with `visable` going to bVisible and `mark` going to bUserMake.
 */
using Zenterix.MessageBus.CmdWin;
using Zenterix.PlayerModel.xml;
using System.Windows;

namespace Zenterix.PlayerModel.ViewModel
{
    public class BarrageStruct
    {
        public bool bVisible { get; set; }

        public int iMode { get; set; }

        public int iOpacity { get; set; }

        public int iFontSize { get; set; }

        public bool bUserMake { get; set; }

        public BarrageStruct(bool visable, int mode, int opacity, int size, bool mark)
        {
            bVisible = visable;
            iMode = mode;
            iOpacity = opacity;
            iFontSize = size;
            bUserMake = mark;
        }
    }
}
