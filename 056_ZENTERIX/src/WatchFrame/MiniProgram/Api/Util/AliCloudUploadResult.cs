/*
 * JSON reply of the image upload: status 0 means success, msg carries the error text, and data
 * holds the stored file's URL, tag, size and dimensions.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class AliCloudUploadResult
    {
        public int status { get; set; }
        public string msg { get; set; }
        public UploadImageResult data { get; set; }

        internal class UploadImageResult
        {
            public string uid { get; set; }

            public string fileUrl { get; set; }
            public string etag { get; set; }
            public int size { get; set; }
            public int height { get; set; }
            public int width { get; set; }
        }
    }
}
