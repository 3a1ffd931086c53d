/*
 * Login contract: start initialization, query logged-in state, show login window.
 */
namespace BelvaTra.LoginProxy
{
    public interface ILoginImpl
    {
        void LoginInitAsync();
        bool IsLogined();
        void ShowLoginWnd(System.Windows.Window parent);
    }
}
