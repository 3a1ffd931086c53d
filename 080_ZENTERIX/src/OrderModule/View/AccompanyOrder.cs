using System.Windows;

namespace Zenterix.OrderModule.View
{
    /// <summary>
    /// The order window of the room; one at a time, closed when the room's order windows go.
    /// </summary>
    public class AccompanyOrder : Window
    {
        private static AccompanyOrder _instance;

        public static AccompanyOrder Instance()
        {
            return _instance;
        }

        public AccompanyOrder()
        {
            _instance = this;
            Closed += (s, e) => _instance = null;
        }

        public void CloseWindow()
        {
            Close();
        }
    }
}
