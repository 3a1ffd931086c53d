using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra
{
    /// <summary>
    /// The room extras' data context (ExtraLayout's); one for the client.
    /// </summary>
    public class RoomExtraVM : ViewModelBase
    {
        public static RoomExtraVM Instance { get; } = new RoomExtraVM();
    }
}
