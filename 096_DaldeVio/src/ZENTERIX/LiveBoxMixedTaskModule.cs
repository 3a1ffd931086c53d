/*
 * Wraps a single list of LiveBoxMixedTask entries at tag 0. Each entry serializes itself as a
 * nested struct.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxMixedTaskModule : JceStruct
	{
		/// <summary>
		/// Null until it is assigned or read from a stream.
		/// </summary>
		public List<LiveBoxMixedTask> vTask { get; set; } 

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vTask, 0);
		}

		/// <summary>
		/// An optional read of tag 0. The cast expects a list of LiveBoxMixedTask.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.vTask = (List<LiveBoxMixedTask>)_is.Read(this.vTask, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.vTask, "vTask");
		}
	}
}
