/*
 * Routed event argument types that carry player results into WPF routed events: error codes with
 * text, state, position with duration, buffering, and render area size. Each constructor only
 * passes the routed event and source to RoutedEventArgs. The values are filled in through
 * properties after construction.
 */
using System.Windows;

namespace TeldaVio.MediaPlay
{
    public class MediaFailedArgs : RoutedEventArgs
    {

        /// <summary>
        /// Defaults to an empty string, so a handler reading it gets no null unless one is
        /// assigned.
        /// </summary>
        public string sErrorInfo { get; set; } = "";

        public MediaFailedArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
        public int iErrorCode { get; set; }
        public int iStatusCode { get; set; }
    }

    public class MediaStateChangedArgs : RoutedEventArgs
    {
        public MediaStateChangedArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
        public int State { get; set; }
    }
    public class MediaPostionChangedArgs : RoutedEventArgs
    {
        public MediaPostionChangedArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
        /// <summary>
        /// Both values are plain ints with no range check; a Postion above Duration is not
        /// rejected.
        /// </summary>
        public int Duration { get; set; }
        public int Postion { get; set; }
    }
    public class MediaBuffingArgs : RoutedEventArgs
    {
        public MediaBuffingArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
        public int Buffing { get; set; }
    }
    public class MediaAreaChangeArgs : RoutedEventArgs
    {
        public MediaAreaChangeArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
