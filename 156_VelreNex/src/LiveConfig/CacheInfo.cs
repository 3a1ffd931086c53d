/*
 * Carries four integer values as one serializable record: WriteTo emits them under tags 0 to 3,
 * ReadFrom reads the same tags back into the properties, and Display prints them as labelled text.
 * The tag numbers, not the property names, identify each value in the encoded data, so both the
 * writing and the reading side must agree on them.
 */
namespace LiveConfig
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class CacheInfo : JceStruct
    {
        public CacheInfo()
        {
        }

        public int iSourceType
        {
            get
            {
                return _iSourceType;
            }
            set
            {
                _iSourceType = value;
            }
        }

        public int iUpdateTime
        {
            get
            {
                return _iUpdateTime;
            }
            set
            {
                _iUpdateTime = value;
            }
        }

        public int iCurrentTime
        {
            get
            {
                return _iCurrentTime;
            }
            set
            {
                _iCurrentTime = value;
            }
        }

        public int iDiffTime
        {
            get
            {
                return _iDiffTime;
            }
            set
            {
                _iDiffTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            // Tags go out in ascending order from 0 to 3 and must stay identical to the ones
            // ReadFrom expects; renumbering a tag means data written before the change no longer
            // maps to the same property.
            _os.Write(iSourceType, 0);
            _os.Write(iUpdateTime, 1);
            _os.Write(iCurrentTime, 2);
            _os.Write(iDiffTime, 3);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            // Each read uses the same tag as WriteTo, hands in the property's current value along
            // with the tag, and stores the result back into that property.
            iSourceType = _is.Read(iSourceType, 0, false);
            iUpdateTime = _is.Read(iUpdateTime, 1, false);
            iCurrentTime = _is.Read(iCurrentTime, 2, false);
            iDiffTime = _is.Read(iDiffTime, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iUpdateTime, "iUpdateTime");
            _ds.Display(iCurrentTime, "iCurrentTime");
            _ds.Display(iDiffTime, "iDiffTime");
        }

        private int _iSourceType;
        private int _iUpdateTime;
        private int _iCurrentTime;
        private int _iDiffTime;
    }
}
