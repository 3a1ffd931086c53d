/*
 * Defines two Jce-serialized structs, one holding a string-to-string map and one holding an id
 * with a subscription flag. In each struct, ReadFrom and WriteTo use the same field tags, so
 * written values read back into the same properties.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Wup.Jce;
using Serilog;
using Serilog.Events;

namespace VelreNex.WelriVo
{
    class OldEmojiChineseNameDict : JceStruct
    {
        /// <summary>
        ///  属性dictEmoji : 键emoji，值中文名
        /// </summary>
        public Dictionary<System.String, System.String> dictEmoji { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            // Reads tag 0 into dictEmoji, passing the current value as the first argument and
            // casting the result to the dictionary type.
            this.dictEmoji = (Dictionary<System.String, System.String>)_is.Read<Dictionary<System.String, System.String>>(this.dictEmoji, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.dictEmoji, 0);
        }
    }

    public class UpdateSubscribe : JceStruct
    {
        /// <summary>
        ///  属性lPid : 外键
        /// </summary>
        public long lPid { get; set; }
        /// <summary>
        ///  属性bSubscribed : 是否订阅
        /// </summary>
        public bool bSubscribed { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            // Tags 0 and 1 must stay equal to WriteTo's tags, or the two fields would swap or be
            // lost.
            this.bSubscribed = _is.Read(this.bSubscribed, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.bSubscribed, 1);
        }
    }
}
