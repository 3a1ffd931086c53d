/*
 * Jce record for an action response, with the same three fields and tags as ActionReq: action code
 * at 0, context string at 1 and byte payload at 2. ReadFrom reads all three as optional and casts
 * the payload back from the untyped read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	public sealed class ActionRsp : Wup.Jce.JceStruct
	{
		public int iAction{
			get;
			set;
		}

		/// <summary>
		/// The context defaults to an empty string; param has no initializer and stays null until
		/// assigned.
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
