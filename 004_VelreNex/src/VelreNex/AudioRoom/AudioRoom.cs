/*
 * Wraps a single value and a pair of startup strings as Jce structs for the Wup.Jce streams.
 * SimpleJceObject<T> puts any value at tag 0, and New builds one around a given object.
 * ProcessStartParam writes pipeName and startupRoomId at tags 1 and 2, reads them back as
 * optional, and can print them through JceDisplayer.
 */
using System;
using System.Diagnostics;
using System.Text;
using Wup.Jce;

namespace VelreNex.AudioRoom
{
    public class SimpleJceObject<T> : JceStruct
    {
        public T Object { get; set; }

        /// <summary>
        /// Casting to object picks the stream's object overload of Write at compile time, since a
        /// generic T has no more specific overload.
        /// </summary>
        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write((object)Object, 0);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            // Any exception is written to Trace and swallowed. The assignment then never runs, so
            // Object keeps its previous value and the caller gets no error.
            try
            {
                Object = (T)(object)inputStream.Read(Object,0,false);
            }
            catch (Exception e)
            {
                Trace.WriteLine($"Read Simple Jce From Stream Failed! exception=>{e}");
            }
        }

        public static SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T>
            {
                Object = obj
            };
        }
    }
    public sealed class ProcessStartParam : JceStruct
    {
        public string pipeName
        {
            get
            {
                return this._pipeName;
            }
            set
            {
                this._pipeName = value;
            }
        }

        public string startupRoomId
        {
            get
            {
                return this._startupRoomId;
            }
            set
            {
                this._startupRoomId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.pipeName, 1, true);
            _os.Write(this.startupRoomId, 2, true);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            this.pipeName = _is.Read(this.pipeName, 1, false);
            this.startupRoomId = _is.Read(this.startupRoomId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.pipeName, "pipeName");
            jceDisplayer.Display(this.startupRoomId, "startupRoomId");
        }

        /// <summary>
        /// Both backing fields start as empty strings rather than null, so WriteTo has a string for
        /// each tag unless a caller assigns null.
        /// </summary>
        private string _pipeName = "";

        private string _startupRoomId = "";
    }
}
