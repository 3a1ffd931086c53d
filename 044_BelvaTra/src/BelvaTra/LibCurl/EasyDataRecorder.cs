using System.IO;
using System.Text;

namespace BelvaTra.LibCurl
{
    /// <summary>
    /// Collects the bytes libcurl hands to the write callback.
    /// </summary>
    class EasyDataRecorder
    {
        private readonly MemoryStream _stream = new MemoryStream();

        public byte[] Written => _stream.ToArray();

        public string WrittenAsString => Encoding.UTF8.GetString(_stream.ToArray());

        public int HandleWrite(byte[] buf, int size, int nmemb, object extraData)
        {
            int count = size * nmemb;
            _stream.Write(buf, 0, count);
            return count;
        }
    }
}
