/*
 * Defines three JCE structures for metric reporting. Field is a named double value. MetricDetail
 * holds a metric name, a timestamp and lists of dimensions, fields and extra log entries.
 * MetricDetailSet pairs a user id with a list of metric details. WriteTo and ReadFrom in each
 * class use fixed tag numbers, so a tag change breaks decoding of data written with the old tags.
 * Display writes the same fields with their names.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// A named numeric value; sName starts as an empty string and fValue as 0.
    /// </summary>
    public sealed class Field : JceStruct
    {


        public string sName
        {
            get
            {
                return _sName;
            }

            set
            {
                _sName = value;
            }

        }

        public double fValue
        {
            get
            {
                return _fValue;
            }

            set
            {
                _fValue = value;
            }

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sName, 0, false);
            _os.Write(fValue, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are optional on read, and the current values are passed in as the starting
            // values.
            sName = _is.Read(sName, 0, false);
            fValue = _is.Read(fValue, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
            _ds.Display(fValue, "fValue");
        }




        private string _sName = "";
        private double _fValue;



    }
    /// <summary>
    /// The three list properties start out null, while sMetricName starts empty and iTS starts at
    /// 0.
    /// </summary>
    public sealed class MetricDetail : JceStruct
    {


        public string sMetricName
        {
            get
            {
                return _sMetricName;
            }

            set
            {
                _sMetricName = value;
            }

        }

        public long iTS
        {
            get
            {
                return _iTS;
            }

            set
            {
                _iTS = value;
            }

        }

        public List<Dimension> vDimension
        {
            get;
            set;
        }

        public List<Field> vFiled
        {
            get;
            set;
        }
        /// <summary>
        /// Extra log entries reuse the Dimension type and are encoded under tag 4.
        /// </summary>
        public List<Dimension> vExLog
        {
            get;
            set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMetricName, 0, false);
            _os.Write(iTS, 1);
            _os.Write(vDimension, 2);
            _os.Write(vFiled, 3);
            _os.Write(vExLog,4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Only tag 0, the metric name, is read as required; the timestamp and the three lists
            // are read as optional.
            sMetricName = _is.Read(sMetricName, 0, true);
            iTS = _is.Read(iTS, 1, false);
            // Each list read passes the current property value and casts the result back to its
            // list type.
            vDimension = (List<Dimension>)_is.Read<List<Dimension>>(vDimension, 2, false);
            vFiled = (List<Field>)_is.Read<List<Field>>(vFiled, 3, false);
            vExLog = (List<Dimension>)_is.Read<List<Dimension>>(vExLog, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMetricName, "sMetricName");
            _ds.Display(iTS, "iTS");
            _ds.Display<Dimension>(vDimension, "vDimension");
            _ds.Display<Field>(vFiled, "vFiled");
            _ds.Display<Dimension>(vExLog, "vExLog");

        }

        private string _sMetricName = "";
        private long _iTS;

    }
    /// <summary>
    /// The top-level set sends one user id with its list of metric details; both properties start
    /// out null.
    /// </summary>
    public sealed class MetricDetailSet : JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }

        public List<MetricDetail> vMetricDetail
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(vMetricDetail, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are read as required, so the user id and the detail list must both be
            // present to decode.
            tId = (UserId)_is.Read<UserId>(tId, 0, true);
            vMetricDetail = (List<MetricDetail>)_is.Read<List<MetricDetail>>(vMetricDetail, 1, true);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
            _ds.Display<MetricDetail>(vMetricDetail, "vMetricDetail");
        }
    }
}
