/*
 * A Jce message holding two maps keyed by id. The first maps an id to a local path under tag 0,
 * and the second maps an id to a price under tag 1.
 */
namespace VelreNex.WelriVo
{
    using System;
    using System.Collections.Generic;

    public class MemeDictInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Both maps start null until ReadFrom or a caller assigns them.
        /// </summary>
        public Dictionary<string, string> vIdToLocalPath { get; set; }
        public Dictionary<string, Int32> vIdToPrice { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vIdToLocalPath = (Dictionary<string, string>) _is.Read(this.vIdToLocalPath, 0, false);
            this.vIdToPrice = (Dictionary<string, Int32>) _is.Read(this.vIdToPrice, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vIdToLocalPath, 0);
            _os.Write(this.vIdToPrice, 1);
        }
    }
}
