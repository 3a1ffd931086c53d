namespace BelvaTra.Logging.Upload
{
    interface ILogUploader
    {
        void SetLogPath(string logPath);
        void SetFeedbackId(string feedbackId);
        bool Prepare();
        bool Upload();
        void Cleanup();
    }

    enum WorkType
    {
        UploadAll,
        UploadSpecific
    }
}
