/*
 * Builds one TitleLoginView on the first CreateView call and returns that same instance on every
 * later call.
 */
using Zenterix.Login.Views;

namespace Zenterix.Login
{
    using System.Windows;

    public class Impl
    {
        private static TitleLoginView _titleLoginView;

        public static FrameworkElement CreateView()
        {
            return _titleLoginView ?? (_titleLoginView = new TitleLoginView());
        }
    }
}
