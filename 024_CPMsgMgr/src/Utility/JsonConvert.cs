/*
 * Serializes any object to JSON with System.Text.Json; if serialization throws, it logs the
 * message and returns an empty string.
 */
using System;
using BelvaTra.Log;

namespace CP.MsgMgr.Utility
{
    public static class JsonConvert
    {
        public static string C2J<T>(T obj)
        {
            string json = "";
            try
            {
                json = System.Text.Json.JsonSerializer.Serialize<T>(obj);
            }
            catch (Exception e)
            {
                json = "";
                Logging.Impl.Exception(e.Message);
            }
            return json;
        }
    }
}
