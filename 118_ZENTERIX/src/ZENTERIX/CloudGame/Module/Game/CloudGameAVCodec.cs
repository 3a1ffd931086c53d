using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.CloudGame.Module.Game
{
    /// <summary>
    /// The stream encoding the client asks the cloud-game proxy for (ProtocolId.EncodeParam).
    /// </summary>
    public sealed class CloudGameAVCodec : JceStruct
    {
        public bool hw_encode { get; set; }
        public int video_bitrate { get; set; }
        public int video_codec { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hw_encode, 0);
            _os.Write(video_bitrate, 1);
            _os.Write(video_codec, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            hw_encode = _is.Read(hw_encode, 0, false);
            video_bitrate = _is.Read(video_bitrate, 1, false);
            video_codec = _is.Read(video_codec, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(hw_encode, "hw_encode");
            _ds.Display(video_bitrate, "video_bitrate");
            _ds.Display(video_codec, "video_codec");
        }
    }

    /// <summary>
    /// The proxy's answer to EncodeParam: rs 0 on success, with the encoding it took.
    /// </summary>
    public sealed class ChangeAvCodeRes : JceStruct
    {
        public int rs { get; set; }
        public List<byte> avcode_data { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(rs, 0);
            _os.Write(avcode_data, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            rs = _is.Read(rs, 0, false);
            avcode_data = (List<byte>)_is.Read(avcode_data, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(rs, "rs");
            _ds.Display(avcode_data, "avcode_data");
        }
    }
}
