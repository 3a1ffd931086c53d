/*
 * Jce record for an action request: an integer action code, a context string and a raw byte
 * payload at tags 0, 1 and 2. WriteTo and ReadFrom must keep these tags in step, and the layout
 * matches ActionRsp field for field.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	public sealed class ActionReq : Wup.Jce.JceStruct
	{
		public int iAction{
			get;
			set;
		}

		/// <summary>
		/// Starts as an empty string rather than null, while param starts null until it is set or
		/// read.
		/// </summary>
		private string _actionContext = "";
		public string actionContext{
			get{
				return _actionContext;
			}
			set{
				_actionContext = value;
			}
		}

		public System.Collections.Generic.List<byte> param{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iAction, 0);
			_os.Write(this.actionContext, 1, false);
			_os.Write(this.param, 2);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iAction = _is.Read(this.iAction, 0, false);
			this.actionContext = _is.Read(this.actionContext, 1, false);
			this.param = (System.Collections.Generic.List<byte>)_is.Read(this.param, 2, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iAction, "iAction");
			_ds.Display(this.actionContext, "actionContext");
			_ds.Display(this.param, "param");
		}
	}
}
