/*
 * Event argument types: one carries an integer state code for SDK initialization, the other a
 * state code together with a user id for a stream.
 */
using System;

namespace LansaRia
{
    public class StreamStateEventPtr : System.EventArgs
    {
        public int state
        {
            get;
            set;
        }

        public long uid
        {
            get;
            set;
        }
    };
    public class SDKInitEventPtr : System.EventArgs
    {
        public int state
        {
            get;
            set;
        }
    }
}
