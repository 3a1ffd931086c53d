/*
 * Holds one received pipe message: the constructor copies dataLen bytes into a new array, starting
 * after the source buffer's 4-byte length header.
 */
using System.Runtime.Versioning;

namespace Zenterix.VideoPage.Pipe
{
    public class DataBuffer
    {
        public int DataLen
        {
            get;
            set;
        }

        public byte[] DataBytes
        {
            get;
            set;
        }

        public DataBuffer(byte[] pData, int dataLen)
        {
            //根据实际长度分配
            DataBytes = new byte[dataLen];
            //去掉首4字节长度后拷贝
            System.Array.Copy(pData, 4, DataBytes, 0, dataLen);
            DataLen = dataLen;
        }
    }
}
