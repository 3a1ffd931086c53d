using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Wup.Jce;

namespace Wup
{
    /// <summary>
    /// A RequestPacket plus named payloads, laid out as JceSharp's UniPacket: version 3 keeps one
    /// encoding per name, version 2 (the default) keeps per name the encodings keyed by type name.
    /// Encode prefixes the packet with its big-endian length, the prefix counted in.
    /// </summary>
    public class UniPacket
    {
        private const int HeadSize = 4;
        private const short Version2 = 2;
        private const short Version3 = 3;

        private readonly RequestPacket _requestPacket = new RequestPacket();
        private Dictionary<string, byte[]> _wup3Data;
        private Dictionary<string, Dictionary<string, byte[]>> _wupData;

        public string ServantName
        {
            get { return _requestPacket.ServantName; }
            set { _requestPacket.ServantName = value; }
        }

        public string FuncName
        {
            get { return _requestPacket.FuncName; }
            set { _requestPacket.FuncName = value; }
        }

        public int RequestId
        {
            get { return _requestPacket.RequestId; }
            set { _requestPacket.RequestId = value; }
        }

        /// <summary>
        /// Must come before Put: each version stores into its own map.
        /// </summary>
        public void setVersion(short version)
        {
            _requestPacket.Version = version;
        }

        public void Put<T>(string name, T t)
        {
            if (name == null)
            {
                throw new ArgumentException("put key can not null");
            }
            if (t == null)
            {
                throw new ArgumentException("put value can not null");
            }
            var os = new JceOutputStream();
            os.Write(t, 0);
            byte[] data = os.toByteArray();
            if (_requestPacket.Version == Version3)
            {
                _wup3Data ??= new Dictionary<string, byte[]>();
                _wup3Data[name] = data;
            }
            else if (_requestPacket.Version == Version2)
            {
                _wupData ??= new Dictionary<string, Dictionary<string, byte[]>>();
                if (!_wupData.TryGetValue(name, out var byType))
                {
                    byType = new Dictionary<string, byte[]>();
                    _wupData.Add(name, byType);
                }
                byType[TypeToTafClassName(typeof(T))] = data;
            }
            else
            {
                throw UnsupportedVersion();
            }
        }

        /// <summary>
        /// A missing name gives default(T). In version 2 an entry stored under another type name is
        /// decoded as T when none matches T's name.
        /// </summary>
        public T Get<T>(string name)
        {
            byte[] data = Find(name, typeof(T), true);
            return data == null ? default : Decode<T>(data, default);
        }

        /// <summary>
        /// Returns defaultValue when the name (in version 2, the name under T's type) is absent.
        /// </summary>
        public T Get<T>(string name, T defaultValue)
        {
            byte[] data = Find(name, typeof(T), false);
            return data == null ? defaultValue : Decode(data, defaultValue);
        }

        public byte[] Encode()
        {
            if (string.IsNullOrEmpty(ServantName))
            {
                throw new ArgumentException("ServantName can not null or empty");
            }
            if (string.IsNullOrEmpty(FuncName))
            {
                throw new ArgumentException("FuncName can not null or empty");
            }
            var os = new JceOutputStream();
            if (_requestPacket.Version == Version2)
            {
                os.Write(_wupData, 0);
            }
            else if (_requestPacket.Version == Version3)
            {
                os.Write(_wup3Data, 0);
            }
            else
            {
                throw UnsupportedVersion();
            }
            _requestPacket.Buffer = os.toByteArray();

            os = new JceOutputStream();
            _requestPacket.WriteTo(os);
            byte[] body = os.toByteArray();
            var buffer = new byte[HeadSize + body.Length];
            BinaryPrimitives.WriteInt32BigEndian(buffer, buffer.Length);
            Buffer.BlockCopy(body, 0, buffer, HeadSize, body.Length);
            return buffer;
        }

        /// <summary>
        /// index is where the packet, with its length prefix, starts in buffer. The version read
        /// replaces any set before.
        /// </summary>
        public void Decode(byte[] buffer, int index = 0)
        {
            if (buffer.Length < HeadSize)
            {
                throw new ArgumentException("Decode namespace must include size head");
            }
            var input = new JceInputStream();
            input.wrap(buffer, HeadSize + index);
            _requestPacket.ReadFrom(input);
            input.wrap(_requestPacket.Buffer, 0);
            if (_requestPacket.Version == Version2)
            {
                _wupData = input.Read(_wupData, 0, false);
            }
            else if (_requestPacket.Version == Version3)
            {
                _wup3Data = input.Read(_wup3Data, 0, false);
            }
            else
            {
                throw UnsupportedVersion();
            }
        }

        private byte[] Find(string name, Type type, bool anyType)
        {
            if (_requestPacket.Version == Version3)
            {
                return _wup3Data != null && _wup3Data.TryGetValue(name, out var data) ? data : null;
            }
            if (_requestPacket.Version != Version2)
            {
                throw UnsupportedVersion();
            }
            if (_wupData == null || !_wupData.TryGetValue(name, out var byType))
            {
                return null;
            }
            if (byType.TryGetValue(TypeToTafClassName(type), out var exact))
            {
                return exact;
            }
            return anyType && byType.Count > 0 ? byType.First().Value : null;
        }

        private static T Decode<T>(byte[] data, T value)
        {
            return new JceInputStream(data).Read(value, 0, true);
        }

        private Exception UnsupportedVersion()
        {
            return new NotSupportedException(_requestPacket.Version + " is Obsolete, please use version 2 or 3");
        }

        /// <summary>
        /// Names as JceSharp gives them, so both sides of a version 2 packet agree: unsigned types
        /// take the next wider signed name, structs their full type name.
        /// </summary>
        private static string TypeToTafClassName(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return "bool";
                case TypeCode.SByte: return "char";
                case TypeCode.Byte:
                case TypeCode.Int16: return "short";
                case TypeCode.UInt16:
                case TypeCode.Int32: return "int32";
                case TypeCode.UInt32:
                case TypeCode.Int64: return "int64";
                case TypeCode.Single: return "float";
                case TypeCode.Double: return "double";
                case TypeCode.String: return "string";
            }
            if (typeof(JceStruct).IsAssignableFrom(type))
            {
                return type.FullName ?? type.Name;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                return "list<" + TypeToTafClassName(type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0]) + ">";
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                Type[] args = type.GetGenericArguments();
                return "map<" + TypeToTafClassName(args[0]) + "," + TypeToTafClassName(args[1]) + ">";
            }
            throw new NotSupportedException(type.FullName + " is can not support");
        }
    }
}
