/*
 * Carries start-up data for a playback child process as a Jce struct: a pipe name and a
 * recommend-page enter object, which WriteTo serializes and ReadFrom restores, both at field tag
 * 0.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom
{
    /**
     * 推荐页播放子进程参数
     */
    public sealed class ProcessStartParam : JceStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null, so WriteTo has a value to write even if the
        /// setter is never called.
        /// </summary>
        private string _pipeName = "";

        public string pipeName
        {
            get { return _pipeName; }
            set { _pipeName = value; }
        }

        /**
        * 推荐页播放子进程参数
        */
        public LiveRoomRecommandeEnter liveRoomRecommandeEnter = null;



        /**
         * 成员变量的初始化
         */

        public ProcessStartParam()
        {
        }

        //序列化的方法
        public override void WriteTo(JceOutputStream _os)
        {

            _os.Write(pipeName, 0, false);
            _os.Write(liveRoomRecommandeEnter, 0);

        }


        //反序列化的方法
        public override void ReadFrom(JceInputStream _is)
        {
            pipeName = _is.Read(pipeName, 0, false);
            // The generic read's result is cast back to LiveRoomRecommandeEnter, and the false
            // flag marks this field as not required.
            liveRoomRecommandeEnter = (LiveRoomRecommandeEnter)_is.Read<LiveRoomRecommandeEnter>(liveRoomRecommandeEnter, 0, false);
        }

    }
}
