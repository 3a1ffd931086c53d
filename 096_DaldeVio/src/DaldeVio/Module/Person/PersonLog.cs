/*
 * Info and Error forward a message to LogUtils under the name "Person" with a fixed third argument
 * of 2, and discard any exception the logger throws so callers never see a logging failure.
 */
using DaldeVio;
using BelvaTra.Log;

namespace DaldeVio.Module.Person
{
    public class PersonLog
    {
        public static void Info(string slog)
        {
            try
            {
                LogUtils.Log("Person", slog, 2);
            }
            catch
            {
            }

        }

        public static void Error(string slog)
        {
            try
            {
                LogUtils.Error("Person", slog, 2);
            }
            catch
            {
            }

        }
    }
 

}
