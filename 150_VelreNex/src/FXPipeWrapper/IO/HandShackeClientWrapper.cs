/*
 * Connects as a client to a named pipe on the local machine, reads one length-prefixed text
 * message, closes the pipe and returns the text. Any failure along the way returns an empty
 * string.
 */
using FXPipeWrapper.IO;
using System;
using System.Text;
using System.IO.Pipes;

namespace FXPipeWrapper.IO
{
     internal class HandShackeClientWrapper
    {
        byte[] m_bufBytes = new byte[512];
        private NamedPipeClientStream m_dataClientStream;
        public string CreateClientAndConnect(string sPipe)
        {
            try
            {
                m_dataClientStream = new NamedPipeClientStream(".", sPipe, PipeDirection.InOut, PipeOptions.Asynchronous | PipeOptions.WriteThrough);
                // Connect is called with no timeout, so it blocks until a server offers the pipe.
                m_dataClientStream.Connect();
                string strRet = ReadString();
                m_dataClientStream.Close();
                return strRet;
            }
            catch
            {

            }
            return "";
        }
        public string ReadString()
        {
            try
            {
                if (m_dataClientStream.Read(m_bufBytes, 0, 4) != 4) return "";
                // The prefix counts its own 4 bytes. A value of 10 means 6 text bytes, which are
                // read into the buffer from offset 4. Lengths below 4 or above the 512-byte buffer
                // are rejected.
                int nLength = BitConverter.ToInt32(m_bufBytes, 0);
                if (nLength < 4 || nLength > m_bufBytes.Length) return "";
                int nReadBytes = 0;
                // The read loops because a pipe read may return fewer bytes than asked. A read of
                // zero or less stops the loop, and only the bytes received so far are decoded.
                while (nReadBytes < (nLength - 4))
                {
                    var tempRead = m_dataClientStream.Read(m_bufBytes, 4 + nReadBytes, nLength - nReadBytes - 4);
                    if (tempRead <= 0) break;
                    nReadBytes += tempRead;
                }
                return System.Text.Encoding.Default.GetString(m_bufBytes, 4, nReadBytes);
            }
            catch
            {
            }
            return "";

        }
    }
}
