namespace BelvaTra.LoginAgent
{
    public partial class AgentLoginService
    {
        /// <summary>
        /// Keeps one login window: it is built on first use and forgotten when it closes, so the next
        /// login shows a fresh one.
        /// </summary>
        private void CreateLoginWnd()
        {
            if (m_loginWnd != null)
                return;
            m_loginWnd = new LoginWnd();
            m_loginWnd.Closed += (sender, e) => m_loginWnd = null;
        }
    }
}
