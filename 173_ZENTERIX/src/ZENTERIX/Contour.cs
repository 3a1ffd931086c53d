/*
 * Describes one contour: a list of long point values, a type, the values x, y, w, h and r, name
 * and player strings, a hero id, and an optional nested ContourInfo. AiAssistantProto carries a
 * list of these at its tag 4. Each Contour is written and read inside that list through its own
 * WriteTo and ReadFrom, with tags 0 to 10 local to this struct. The nested cinfo works the same
 * way one level deeper.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// proto
    /// </summary>
    public sealed class Contour : JceStruct
    {
        /// <summary>
        /// Here pts is a list of longs, unlike the single long pts in AiAssistantProto; it has no
        /// initializer and is null until it is set or read.
        /// </summary>
        public List<long> pts { get; set; }
        public long type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The scalar fields from type through hero_id all start at 0 or an empty string, which is
        /// what a reader gets when a tag is missing.
        /// </summary>
        private long _type = 0;
        public long x
        {
            get { return _x; }
            set { _x = value; }
        }
        private long _x = 0;
        public long y
        {
            get { return _y; }
            set { _y = value; }
        }
        private long _y = 0;
        public long w
        {
            get { return _w; }
            set { _w = value; }
        }
        private long _w = 0;
        public long h
        {
            get { return _h; }
            set { _h = value; }
        }
        private long _h = 0;
        public long r
        {
            get { return _r; }
            set { _r = value; }
        }
        private long _r = 0;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = "";
        public string player
        {
            get { return _player; }
            set { _player = value; }
        }
        private string _player = "";
        public long hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }
        private long _hero_id = 0;
        /// <summary>
        /// 额外信息 比如无畏契约中会传ContourInfo
        /// </summary>
        public ContourInfo cinfo { get; set; }

        /// <summary>
        /// Tags run 0 to 10 in ascending order and must match ReadFrom; they count only within this
        /// struct, not within the enclosing list.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.pts, 0);
            _os.Write(this.type, 1);
            _os.Write(this.x, 2);
            _os.Write(this.y, 3);
            _os.Write(this.w, 4);
            _os.Write(this.h, 5);
            _os.Write(this.r, 6);
            _os.Write(this.name, 7);
            _os.Write(this.player, 8);
            _os.Write(this.hero_id, 9);
            // ContourInfo writes its own fields inside this tag, so changing its tags does not
            // shift any tag of Contour.
            _os.Write(this.cinfo, 10);
        }

        /// <summary>
        /// Reads run from tag 0 to 10 in the same order as the writes; the integer fields fall back
        /// to 0 and the strings to an empty string when absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The type argument List<long> must match what the sender put at tag 0 for the list to
            // be rebuilt.
            this.pts = _is.Read<List<long>>(this.pts, 0, false);
            this.type = _is.Read(this.type, 1, false);
            this.x = _is.Read(this.x, 2, false);
            this.y = _is.Read(this.y, 3, false);
            this.w = _is.Read(this.w, 4, false);
            this.h = _is.Read(this.h, 5, false);
            this.r = _is.Read(this.r, 6, false);
            this.name = _is.Read(this.name, 7, false);
            this.player = _is.Read(this.player, 8, false);
            this.hero_id = _is.Read(this.hero_id, 9, false);
            this.cinfo = _is.Read<ContourInfo>(this.cinfo, 10, false);
        }


        /// <summary>
        /// Prints the fields in tag order under literal labels; nested values such as cinfo are
        /// handed to the displayer as a whole under their label.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.pts, "pts");
            d.Display(this.type, "type");
            d.Display(this.x, "x");
            d.Display(this.y, "y");
            d.Display(this.w, "w");
            d.Display(this.h, "h");
            d.Display(this.r, "r");
            d.Display(this.name, "name");
            d.Display(this.player, "player");
            d.Display(this.hero_id, "hero_id");
            d.Display(this.cinfo, "cinfo");
        }

    }
}
