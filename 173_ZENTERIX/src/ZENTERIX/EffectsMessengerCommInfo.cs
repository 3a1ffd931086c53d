/*
 * Holds four int settings (angle, speed, direction and depth of field), serialized with Jce under
 * tags 0 to 3. It is shared as tCommInfo by EffectsMessengerFullItem and
 * EffectsMessengerSimpleCommItem.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class EffectsMessengerCommInfo : JceStruct
    {
        private int _iAngle;
        private int _iSpeed;
        private int _iDirection;
        private int _iDepthOfField;

        public EffectsMessengerCommInfo()
        {
            // Direction defaults to 1 while the other three fields default to 0; because ReadFrom
            // passes the current value as its fallback, input that lacks tag 2 leaves a new
            // instance with direction 1.
            _iDirection = 1;
        }

        public int iAngle
        {
            get => _iAngle;
            set => _iAngle = value;
        }

        public int iSpeed
        {
            get => _iSpeed;
            set => _iSpeed = value;
        }

        public int iDirection
        {
            get => _iDirection;
            set => _iDirection = value;
        }

        public int iDepthOfField
        {
            get => _iDepthOfField;
            set => _iDepthOfField = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAngle, 0);
            _os.Write(iSpeed, 1);
            _os.Write(iDirection, 2);
            _os.Write(iDepthOfField, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iAngle = _is.Read(iAngle, 0, false);
            iSpeed = _is.Read(iSpeed, 1, false);
            iDirection = _is.Read(iDirection, 2, false);
            iDepthOfField = _is.Read(iDepthOfField, 3, false);
        }

        /// <summary>
        /// Output lists the fields in tag order, indented by _level through JceDisplayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(iAngle, "iAngle");
            d.Display(iSpeed, "iSpeed");
            d.Display(iDirection, "iDirection");
            d.Display(iDepthOfField, "iDepthOfField");
        }
    }
}
