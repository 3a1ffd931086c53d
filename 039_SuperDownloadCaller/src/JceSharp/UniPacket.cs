/*
 * Packs named payloads into a RequestPacket envelope and unpacks them again. Put and PutBytesEx
 * store serialized data in one of two maps chosen by the packet version: Wup3 keys bytes by name
 * alone, Wup keys them by name and then by a type name from TypeToTafClassName. Encode serializes
 * that map into the envelope's Buffer, writes the envelope and prefixes a four-byte big-endian
 * total length; Decode skips that prefix, reads the envelope, adopts its version and reloads the
 * matching map. The Get overloads and GetJce read entries back, the Get overloads decoding through
 * one shared input stream.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using JceSharp.Exceptions;

namespace JceSharp
{
    public class UniPacket
    {
        /// <summary>
        /// Size of the big-endian length prefix that Encode writes and Decode skips.
        /// </summary>
        public const int UniPacketHeadSize = 4;

        private static string _sWarnText = "please use version 2 or 3";

        /// <summary>
        /// Holds the header fields exposed as properties and, after Encode or Decode, the
        /// serialized map in Buffer.
        /// </summary>
        private readonly RequestPacket _requestPacket = new RequestPacket();

        /// <summary>
        /// Reused for every read; Decode and both Get overloads reset it to new data before
        /// reading.
        /// </summary>
        private readonly JceInputStream _inputStream = new JceInputStream(Array.Empty<byte>());

        /// <summary>
        /// Used under Wup3: name to serialized bytes.
        /// </summary>
        private Dictionary<string, byte[]>? _wup3_data;

        /// <summary>
        /// Used under Wup: name to type name to serialized bytes, so one name can hold entries for
        /// several types.
        /// </summary>
        private Dictionary<string, Dictionary<string, byte[]>>? _wup_data;

        private short _packetVersion
        {
            get { return _requestPacket.Version; }
            set { _requestPacket.Version = value; }
        }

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
        /// Set this before calling Put, since the version picks which map receives entries; entries
        /// stored under the other version are not seen afterwards.
        /// </summary>
        public void SetPacketVersion(short packetVersion)
        {
            _packetVersion = packetVersion;
        }

        /// <summary>
        /// The struct is written at tag 0 inside begin and end markers, the same framing Get reads.
        /// Under Wup the inner key is the full name of the compile-time type T, and putting the
        /// same name and type again replaces the earlier bytes.
        /// </summary>
        public void Put<T>(string name, T t) where T : JceStruct
        {
            if (name is null) {
                throw new ArgumentException("put key can not null");
            }

            if (t is null) {
                throw new ArgumentException("put value can not null");
            }

            // The stream is disposed when the method ends, so the bytes are copied out with
            // ToByteArray.
            using var buffer = new JceOutputStream();
            buffer.WriteJceFast(t, 0);
            if (_packetVersion == PacketVersion.Wup3) {
                if (_wup3_data is null) {
                    _wup3_data = new Dictionary<string, byte[]>();
                }

                _wup3_data[name] = buffer.ToByteArray();
            }
            else if (_packetVersion == PacketVersion.Wup) {
                if (_wup_data is null) {
                    _wup_data = new Dictionary<string, Dictionary<string, byte[]>>();
                }

                string sTypeTafClassName = TypeToTafClassName(typeof(T));
                if (!_wup_data!.ContainsKey(name)) {
                    _wup_data.Add(name, new Dictionary<string, byte[]>());
                }

                if (!_wup_data[name].ContainsKey(sTypeTafClassName)) {
                    _wup_data[name].Add(sTypeTafClassName, buffer.ToByteArray());
                }
                else {
                    _wup_data[name][sTypeTafClassName] = buffer.ToByteArray();
                }
            }
            else {
                throw new UnSupportException(_packetVersion + " is Obsolete, " + _sWarnText);
            }
        }

        /// <summary>
        /// Stores bytes already serialized elsewhere. Under Wup3 className is ignored; under Wup it
        /// must be non-empty and becomes the inner key, and Get&lt;T&gt;(name, t) finds the entry
        /// only if className equals what TypeToTafClassName gives for T.
        /// </summary>
        public void PutBytesEx(string name, byte[] data, string className)
        {
            if (name is null) {
                throw new ArgumentException("put key can not null");
            }

            if (data is null) {
                throw new ArgumentException("put value can not null");
            }

            if (_packetVersion == PacketVersion.Wup3) {
                if (_wup3_data is null) {
                    _wup3_data = new Dictionary<string, byte[]>();
                }

                _wup3_data[name] = data;
            }
            else if (_packetVersion == PacketVersion.Wup) {
                if (string.IsNullOrEmpty(className)) {
                    throw new ArgumentException($"if use  version {PacketVersion.Wup}, must have className");
                }

                if (_wup_data is null) {
                    _wup_data = new Dictionary<string, Dictionary<string, byte[]>>();
                }

                if (!_wup_data!.ContainsKey(name)) {
                    _wup_data.Add(name, new Dictionary<string, byte[]>());
                }

                if (!_wup_data[name].ContainsKey(className)) {
                    _wup_data[name].Add(className, data);
                }
                else {
                    _wup_data[name][className] = data;
                }
            }
            else {
                throw new UnSupportException(_packetVersion + " is Obsolete, " + _sWarnText);
            }
        }

        /// <summary>
        /// Returns null when the name is absent. Under Wup the type name of T is tried first;
        /// failing that, the first stored entry for the name is decoded whatever its type, and only
        /// an empty inner map throws. The bytes are read into a new T as a required struct at tag
        /// 0.
        /// </summary>
        public T Get<T>(string name) where T : JceStruct, new()
        {
            byte[] data;
            if (_packetVersion == PacketVersion.Wup) {
                if (_wup_data is null || !_wup_data.ContainsKey(name)) {
                    return default!;
                }

                string sTypeTafClassName = TypeToTafClassName(typeof(T));
                if (_wup_data[name].ContainsKey(sTypeTafClassName)) {
                    data = _wup_data[name][sTypeTafClassName];
                }
                else if (_wup_data[name].Count > 0) {
                    data = _wup_data[name].First().Value;
                }
                else {
                    throw new JceDecodeException("type match fail, type = " + sTypeTafClassName);
                }
            }
            else if (_packetVersion == PacketVersion.Wup3) {
                if (_wup3_data is null || !_wup3_data.ContainsKey(name)) {
                    return default!;
                }

                data = _wup3_data[name];
            }
            else {
                throw new UnSupportException(_packetVersion + " is Obsolete, " + _sWarnText);
            }

            var t = new T();
            _inputStream.ResetBuffer(data, 0);
            return _inputStream.ReadJceFast(t, 0, true);
        }

        /// <summary>
        /// Returns the given t whenever the name, or under Wup the exact type name, is missing,
        /// with no fallback to another entry; t is also what gets passed to the stream's Read.
        /// </summary>
        public T Get<T>(string name, T t)
        {
            byte[] data;
            if (_packetVersion == PacketVersion.Wup) {
                if (_wup_data is null || !_wup_data.ContainsKey(name)) {
                    return t;
                }

                var sTypeTafClassName = TypeToTafClassName(typeof(T));
                if (!_wup_data[name].ContainsKey(sTypeTafClassName)) {
                    return t;
                }

                data = _wup_data[name][sTypeTafClassName];
            }
            else if (_packetVersion == PacketVersion.Wup3) {
                if (_wup3_data is null || !_wup3_data.ContainsKey(name)) {
                    return t;
                }

                data = _wup3_data[name];
            }
            else {
                throw new UnSupportException(_packetVersion + " is Obsolete, " + _sWarnText);
            }

            _inputStream.ResetBuffer(data, 0);
            return (T)_inputStream.Read(t, 0, true)!;
        }

        /// <summary>
        /// ServantName and FuncName must be set. Two passes share one output stream: the version's
        /// map is written first and copied into the envelope's Buffer, then Reset clears the stream
        /// and the envelope is written. A null map writes nothing, which leaves an empty payload.
        /// </summary>
        public byte[] Encode()
        {
            if (string.IsNullOrEmpty(_requestPacket.ServantName)) {
                throw new ArgumentException("ServantName can not null or empty");
            }

            if (string.IsNullOrEmpty(_requestPacket.FuncName)) {
                throw new ArgumentException("FuncName can not null or empty");
            }

            using var os = new JceOutputStream();
            if (_packetVersion == PacketVersion.Wup) {
                os.Write(_wup_data, 0);
            }
            else if (_packetVersion == PacketVersion.Wup3) {
                os.Write(_wup3_data, 0);
            }
            else {
                throw new UnSupportException(_packetVersion + " is Obsolete, " + _sWarnText);
            }
            _requestPacket.Buffer = os.ToByteArray();

            os.Reset();
            _requestPacket.WriteTo(os);

            var body = os.ToReadOnlySpan();
            // The prefix counts itself: a 30-byte body gives a 34-byte array whose first four
            // bytes hold 34.
            var buffer = new byte[UniPacketHeadSize + body.Length];
            BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(buffer, 0, 4), buffer.Length);
            body.CopyTo(new Span<byte>(buffer, 4, body.Length));
            return buffer;
        }

        /// <summary>
        /// index is where the length prefix starts, and reading begins four bytes after it. The
        /// prefix value itself is not checked; only buffer.Length is tested against the four-byte
        /// minimum.
        /// </summary>
        public void Decode(byte[] buffer, int index = 0)
        {
            if (buffer.Length < 4) {
                throw new ArgumentException("Decode namespace must include size head");
            }

            _inputStream.ResetBuffer(buffer, UniPacketHeadSize + index);
            _requestPacket.ReadFrom(_inputStream);
            // The version comes from the received envelope, so a packet in the other version
            // switches which map the getters use.
            _packetVersion = _requestPacket.Version;
            if (_packetVersion == PacketVersion.Wup) {
                _inputStream.ResetBuffer(_requestPacket.Buffer, 0);
                _wup_data = _inputStream.Read(_wup_data, 0, false);
            }
            else if (_packetVersion == PacketVersion.Wup3) {
                _inputStream.ResetBuffer(_requestPacket.Buffer, 0);
                _wup3_data = _inputStream.Read(_wup3_data, 0, false);
            }
            else {
                throw new UnSupportException(_packetVersion + " is Obsolete, " + _sWarnText);
            }
        }

        /// <summary>
        /// Returns stored bytes without decoding, or null when they are absent; under Wup3
        /// className is ignored.
        /// </summary>
        public byte[]? GetJce(string name, string className)
        {
            if (_packetVersion == PacketVersion.Wup) {
                if (_wup_data is null || !_wup_data.ContainsKey(name)) {
                    return null;
                }

                if (!_wup_data[name].ContainsKey(className)) {
                    return null;
                }

                return _wup_data[name][className];
            }
            else if (_packetVersion ==  PacketVersion.Wup3) {
                if (_wup3_data is null || !_wup3_data.ContainsKey(name)) {
                    return null;
                }

                return _wup3_data[name];
            }
            else {
                throw new UnSupportException(_packetVersion + " is Obsolete, " + _sWarnText);
            }
        }

        /// <summary>
        /// Maps a CLR type to the type name used as the inner Wup key. Unsigned types name the next
        /// wider signed type, matching how JceOutputStream widens them: byte gives short, ushort
        /// gives int32, uint gives int64. Containers recurse on their element types, so
        /// List&lt;int&gt; and int[] both give list&lt;int32&gt;, and Dictionary&lt;string,
        /// long&gt; gives map&lt;string,int64&gt;. Structs use their full name; any other type
        /// throws UnSupportException.
        /// </summary>
        public static string TypeToTafClassName(Type type)
        {
            if (typeof(bool) == type) {
                return "bool";
            }
            else if (typeof(sbyte) == type) {
                return "char";
            }
            else if (typeof(short) == type) {
                return "short";
            }
            else if (typeof(float) == type) {
                return "float";
            }
            else if (typeof(double) == type) {
                return "double";
            }
            else if (typeof(int) == type) {
                return "int32";
            }
            else if (typeof(long) == type) {
                return "int64";
            }
            else if (typeof(byte) == type) {
                return "short";
            }
            else if (typeof(ushort) == type) {
                return "int32";
            }
            else if( typeof(uint) == type ) {
                return "int64";
            }
            else if (typeof(string) == type) {
                return "string";
            }
            else if (typeof(JceStruct).IsAssignableFrom(type)) {
                return type.FullName ?? type.Name;
            }
            else if (typeof(System.Collections.IList).IsAssignableFrom(type)) {
                var arguments = type.IsArray ? new[] { type.GetElementType()! } : type.GetGenericArguments();
                return "list<" + TypeToTafClassName(arguments[0]) + ">";
            }
            else if (typeof(System.Collections.IDictionary).IsAssignableFrom(type)) {
                var arguments = type.GetGenericArguments();
                return "map<" + TypeToTafClassName(arguments[0]) + "," + TypeToTafClassName(arguments[1]) + ">";
            }

            throw new UnSupportException(type.FullName + " is can not support");
        }
    }
}
