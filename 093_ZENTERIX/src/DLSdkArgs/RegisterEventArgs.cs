/*
 * Event data holding an integer code, an integer type and a description text, settable through
 * properties or the three-argument constructor.
 */
using System;

namespace DLSdkArgs
{
    public class RegisterEventArgs : EventArgs
    {
        public RegisterEventArgs()
        {

        }

        public RegisterEventArgs(int code, int registertype,string desc)
        {
            Code = code;
            RegitserType = registertype;
            Desc = desc;
        }
        public int Code { get; set; }
        public int RegitserType { get; set; }
        public string Desc { get; set; }
    }
}
