using System;
using System.IO;

namespace BelvaTra.UserTutorial
{
    /// <summary>
    /// Whether the main window's user guide was shown: a mark file in the app config folder, so the
    /// guide opens once per machine user.
    /// </summary>
    public static class Record
    {
        private static string MainTutorialMark => Path.Combine(FXService.Instance.AppConfigPath, "MainUserTutorial.mark");

        public static bool CanShowMainUserTutorial()
        {
            try
            {
                return !File.Exists(MainTutorialMark);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
                return false;
            }
        }

        public static void RecordMainUserTutorial()
        {
            try
            {
                Directory.CreateDirectory(FXService.Instance.AppConfigPath);
                File.WriteAllText(MainTutorialMark, DateTime.Now.ToString("s"));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
