using System;
using BelvaTra;

namespace DaldeVio.Web2
{
    public partial class Web2Container
    {
        // The web process sizes its own window to the layout it is told.
        private void AdjustChildWindowSize()
        {
            try
            {
                m_layoutWidth = (int)web2Layout.ActualWidth;
                m_layoutHeight = (int)web2Layout.ActualHeight;
                Web2Helper.Instance.NoticeWndPos(m_layoutWidth, m_layoutHeight);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
