// Stand-in for the QIMEI device-id SDK, an outside analytics service that is not here. It lets the
// callers run: the SDK is never started, so no device id is known and the id is empty.
namespace BelvaTra.Management
{
    public static class QiMei
    {
        public static void UsingQiMei()
        {
        }

        public static string GetQiMei32()
        {
            return "";
        }

        public static string GetQiMei36()
        {
            return "";
        }
    }
}
