/*
 * An internal Jce struct with the same layout as ProcessToCPlus: tag 0 holds an integer and tag 1
 * a byte list, written and read in that tag order.
 */
using Wup.Jce;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zenterix.JiaoYou.TafLocal
{
    /// <summary>
    /// Pack协议 
    /// </summary>	
    internal class ProessToCSharp : JceStruct
    {
        public int iUri
        {
            get;
            set;
        }

        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                this.iUri = _is.Read(this.iUri, 0, false);
                this.vData = (List<byte>)_is.Read(this.vData, 1, false);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Assert(false, ex.ToString());
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            try
            {
                _os.Write(this.iUri, 0);
                _os.Write(this.vData, 1);
            }
            catch (Exception ex)
            {
                // In release builds the assert is removed. A failed write then leaves the stream
                // with only the fields written before the exception, and the caller is not told.
                System.Diagnostics.Debug.Assert(false, ex.ToString());
            }
        }
    }
}
