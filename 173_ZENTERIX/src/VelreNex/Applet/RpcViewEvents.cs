/*
 * Defines tagged Jce payloads for view layout. SetLayoutArgs carries visibility, position, size,
 * animation and opacity, and OnLayoutChangeArgs carries an integer width and height.
 */
using Wup.Jce;
namespace VelreNex.Applet { 
	public class SetLayoutArgs : Wup.Jce.JceStruct { 
		public bool visible {
			get;
			set;
		}
		public double x {
			get;
			set;
		}
		public double y {
			get;
			set;
		}
		public double width {
			get;
			set;
		}
		public double height {
			get;
			set;
		}
		public bool animate {
			get;
			set;
		}
		public int duration {
			get;
			set;
		}
		public double alpha {
			get;
			set;
		}

		/// <summary>
		/// All eight tags are read as required. The order visible, x, y, width, height, animate,
		/// duration, alpha matches WriteTo tag for tag, and each double read is cast to double
		/// before it is assigned.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			visible = _is.Read(visible, 0, true);
			x = (double)_is.Read(x, 1, true);
			y = (double)_is.Read(y, 2, true);
			width = (double)_is.Read(width, 3, true);
			height = (double)_is.Read(height, 4, true);
			animate = _is.Read(animate, 5, true);
			duration = _is.Read(duration, 6, true);
			alpha = (double)_is.Read(alpha, 7, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(visible, 0);
			_os.Write(x, 1);
			_os.Write(y, 2);
			_os.Write(width, 3);
			_os.Write(height, 4);
			_os.Write(animate, 5);
			_os.Write(duration, 6);
			_os.Write(alpha, 7);
		}
 



	}

	
	/// <summary>
	/// Carries an integer size at tags 0 and 1, both read as required, the same layout as
	/// ResizeEventArgs.
	/// </summary>
	public class OnLayoutChangeArgs : Wup.Jce.JceStruct { 
		public int iWidth {
			get;
			set;
		}
		public int iHeight {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			iWidth = _is.Read(iWidth, 0, true);
			iHeight = _is.Read(iHeight, 1, true);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(iWidth, 0);
			_os.Write(iHeight, 1);
		}
 



	}
}
