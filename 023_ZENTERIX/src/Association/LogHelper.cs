/*
 * Thin wrappers that send info and error messages to LogUtils under the "Association" tag,
 * catching any exception so a logging failure never reaches the caller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using BelvaTra.Log;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace Zenterix.Association
{
    internal static class LogHelper
    {
        public static void LogInfo(String s)
        {
            try
            {
                LogUtils.Log("Association", s, 2);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// iStack is forwarded unchanged; LogInfo always passes 2.
        /// </summary>
        public static void LogError(String s, int iStack = 2)
        {
            try
            {
                LogUtils.Error("Association", s, iStack);
            }
            catch (Exception e)
            {

            }
        }


    }
}
