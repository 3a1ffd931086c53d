/*
 * Carries two strings and a byte list as a Jce struct. WriteTo and ReadFrom handle them in the
 * same order under tags 0, 1 and 2, and Display prints each by name. Both sides of the exchange
 * must agree on those tags.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class TransToLive : JceStruct
    {
        private string _context = "";

        private string _value = "";

        public string context
        {
            get
            {
                return this._context;
            }
            set
            {
                this._context = value;
            }
        }

        public string value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        /// <summary>
        /// Unlike the two strings, which start as empty strings, param has no initializer, so it
        /// stays null until it is set or read.
        /// </summary>
        public List<byte> param { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.context, 0, false);
            _os.Write(this.value, 1, false);
            _os.Write(this.param, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.context = _is.Read(this.context, 0, false);
            this.value = _is.Read(this.value, 1, false);
            // The generic Read returns object, hence the cast back to List<byte>; the current list
            // is passed in along with tag 2.
            this.param = (List<byte>)_is.Read<List<byte>>(this.param, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.context, "context");
            jceDisplayer.Display(this.value, "value");
            jceDisplayer.Display<byte>(this.param, "param");
        }
    }
}
