/*
 * Holds an integer URI and a byte list, encoded under JCE tags 0 and 1. WriteTo, ReadFrom and
 * Display use the same tags and field names, so a value written by WriteTo decodes back through
 * ReadFrom.
 */
using Wup.Jce;
using System;
using System.Collections.Generic;
using System.Text;

namespace QuaneRex
{
    public sealed class ProcessToClient : JceStruct
    {
        public int iUri
        {
            get
            {
                return _iUri;
            }

            set
            {
                _iUri = value;
            }

        }

        public List<Byte> vData
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUri, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The false argument reads both tags as optional; the current property values are
            // passed in as the starting values for the reads.
            iUri = _is.Read(iUri, 0, false);
            vData = (List<Byte>)_is.Read<List<Byte>>(vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iUri, "iUri");
            _ds.Display<Byte>(vData, "vData");
        }

        private int _iUri;
    }

}
