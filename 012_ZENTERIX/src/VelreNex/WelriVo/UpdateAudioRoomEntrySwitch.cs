/*
 * Carries one bool, bShow, which is read from and written to JCE tag 0, with the read marked not
 * required.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
	internal class UpdateAudioRoomEntrySwitch : JceStruct
	{
		public bool bShow { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.bShow = _is.Read<bool>(this.bShow, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.bShow, 0);
		}
	}
}
