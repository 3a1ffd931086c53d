/*
 * Popup manager that tries to reuse an existing H5 popup for an extension id and is told when a
 * popup is created or destroyed.
 */
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Layout;

namespace SynoTec.MiniProgram.Util
{
    internal interface IH5PopupWinManager
    {
        bool TryActiveExistH5Popup(string sExtId, H5PopupPara args);

        void OnCreateH5PopupFinsih(MiniProgramHostWnd h5Popup);

        void OnH5PopupDestroy(string sExtId, string sPopupName);

    }
}
