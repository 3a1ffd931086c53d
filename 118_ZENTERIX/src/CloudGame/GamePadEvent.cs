/*
 * Bundles a list of gamepad inputs with a pad id, writing the list under Jce tag 0 and the id
 * under tag 1. ReadFrom reads both back in that order, and Display prints them by name.
 */
using System.Collections.Generic;
namespace CloudGame
{
    public sealed class GamePadEvent : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null until set or read; each element is a GamePadInput struct with its own tags.
        /// </summary>
        public List<CloudGame.GamePadInput> inputs { get; set; }
        private int _pad_id = default(int);
        public int pad_id
        {
            get
            {
                return this._pad_id;
            }
            set
            {
                this._pad_id = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.inputs, 0);
            _os.Write(this.pad_id, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.inputs = (System.Collections.Generic.List<CloudGame.GamePadInput>)_is.Read<System.Collections.Generic.List<CloudGame.GamePadInput>>(this.inputs, 0, false);
            // pad_id starts at 0 and is read from tag 1.
            this.pad_id = _is.Read<int>(this.pad_id, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display<CloudGame.GamePadInput>(this.inputs, "inputs");
            _dis.Display(this.pad_id, "pad_id");
        }
    }
}
