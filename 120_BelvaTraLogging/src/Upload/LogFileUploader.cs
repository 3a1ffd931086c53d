/*
 * Takes every behavior from LogHttpUploader unchanged and adds no members.
 */
namespace BelvaTra.Logging.Upload
{
    class LogFileUploader : LogHttpUploader
    {
    }
}
