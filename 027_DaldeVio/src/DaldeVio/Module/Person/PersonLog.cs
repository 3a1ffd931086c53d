/*
 * Forwards messages tagged "Person" to BelvaTra's LogUtils.Log or LogUtils.Error, passing 2 as the
 * third argument, and swallows every exception so a logging failure never reaches the caller.
 */
namespace DaldeVio.Module.Person
{
    public class PersonLog
    {
        public static void Info(string slog)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("Person", slog, 2);
            }
            catch
            {
               
            }
        }
        public static void Error(string slog)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("Person", slog, 2);
            }
            catch
            {
                
            }
        }
    }
}
