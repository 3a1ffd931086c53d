/*
 * Carries two strings, contentName and contentImg, as a JCE struct. WriteTo puts them at tags 0
 * and 1, ReadFrom reads the same tags back, and Display prints them by name.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class GameWelfareInfoContent : JceStruct
    {
        /// <summary>
        /// Both backing fields start as the empty string, so a new instance writes empty text
        /// rather than null.
        /// </summary>
        private string _contentName = "";
        public string contentName
        {
            get { return _contentName; }
            set { _contentName = value; }
        }
        private string _contentImg = "";
        public string contentImg
        {
            get { return _contentImg; }
            set { _contentImg = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.contentName, 0, true);
            _os.Write(this.contentImg, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.contentName = _is.Read(this.contentName, 0, false);
            this.contentImg = _is.Read(this.contentImg, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.contentName, "contentName");
            _ds.Display(this.contentImg, "contentImg");
        }
    }
}
