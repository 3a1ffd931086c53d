/*
 * Draws an image as a nine-slice: four margins cut the source into a 3×3 grid, where corners keep
 * their size and the edges and centre stretch to fill the control. OnRender passes Source, the
 * control's actual size and NineGridMargins to the static DrawImageNineGrid. DrawImageNineGrid
 * clamps the margins with the Clamp overloads, then paints nine rectangles, each with its own
 * ImageBrush. Changing NineGridMargins triggers a repaint through the property-changed callback.
 */
namespace Zenterix.RoomExtra.DIYActivity.Ui
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;

	/// <summary>
	/// 九宫图片
	/// </summary>
	public class NineGridImage : Image
	{

		/// <summary>
		/// Registers NineGridMargins with a change callback and points the default style key at
		/// this type, so a style keyed by NineGridImage applies to it.
		/// </summary>
		static NineGridImage()
		{
			NineGridImage.NineGridMarginsProperty = DependencyProperty.Register("NineGridMargins", typeof(Thickness), typeof(NineGridImage), new PropertyMetadata(new PropertyChangedCallback(NineGridImage.ThicknessPropertyChanged)));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NineGridImage), new FrameworkPropertyMetadata(typeof(NineGridImage)));
		}

		public Thickness NineGridMargins
		{
			get
			{
				return (Thickness)base.GetValue(NineGridMarginsProperty);
			}
			set
			{
				base.SetValue(NineGridMarginsProperty, value);
			}
		}
		public static readonly DependencyProperty NineGridMarginsProperty;

		/// <summary>
		/// Only the visual is invalidated and no layout pass is requested, so a margin change
		/// repaints without remeasuring the control.
		/// </summary>
		private static void ThicknessPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			NineGridImage i = obj as NineGridImage;
			if (i != null)
			{
				i.InvalidateVisual();
			}
		}

		protected override void OnRender(DrawingContext dc)
		{
			try
			{
				if (Source == null)
				{
					return;
				}

				// Source is drawn as it is on every render. Any exception here or
				// while drawing leaves the control blank.
				ImageSource bmp = Source;
				DrawImageNineGrid(dc, bmp, new Rect(0, 0, this.ActualWidth, this.ActualHeight), NineGridMargins);
			}
			catch (Exception)
			{

			}
			finally
			{
			}
		}

		/// <summary>
		///  根据九宫格的参数，将一个Image贴图分为9个Rectangle，并为每个Rectangle赋上相应的贴图区域
		///  Rectangle边距 = Image边距 = UI需求的边距
		///  Image切割前原始宽高 = 实际宽高
		///  Rectangle实际渲染宽高 = RenderSize = renderRect
		/// </summary>
		/// <param name="dc">绘制容器</param>
		/// <param name="Image">贴图</param>
		/// <param name="renderRect">绘制区域（界面上图片的实际宽高）</param>
		/// <param name="ImageMargin">贴图被分割的线对应Image边缘的距离</param>
		/// <param name="IsNineGrid">是否启动九宫格显示</param>
		/// <param name="ImageOpacity">透明度</param>
		public static void DrawImageNineGrid(DrawingContext dc, ImageSource Image, Rect renderRect, Thickness ImageMargin, bool IsNineGrid = true, double ImageOpacity = 1)
		{
			ImageSource ImagePath = Image;
			if (ImagePath != null)
			{
				double Opacity = ImageOpacity;
				if (IsNineGrid)
				{
					// Margins are clamped so the cuts fit both the image and the target. Example:
					// an image 40 wide on a target 100 wide with margins Left 10 and Right 10
					// gives win_ys 0,10,90,100 and img_ys 0,0.25,0.75,1. The 10-unit corners are
					// copied at their own size and the 20-unit middle stretches to 80.
					Thickness scaledMargin = Clamp(ImageMargin, new Size(ImagePath.Width, ImagePath.Height), renderRect.Size);
					//一共三段，分成4个点

					double[] win_ys = new double[] { 0, scaledMargin.Left, renderRect.Width - scaledMargin.Right, renderRect.Width };
					double[] win_xs = new double[] { 0, scaledMargin.Top, renderRect.Height - scaledMargin.Bottom, renderRect.Height };
					//图片也被切割成了3段，分割点按图片宽高换算成相对坐标
					double[] img_ys = new double[] { 0, scaledMargin.Left / ImagePath.Width, (ImagePath.Width - scaledMargin.Right) / ImagePath.Width, 1 };
					double[] img_xs = new double[] { 0, scaledMargin.Top / ImagePath.Height, (ImagePath.Height - scaledMargin.Bottom) / ImagePath.Height, 1 };

					// The guideline set snaps the cut lines to device pixels so neighbouring cells
					// meet without seams; win_ys gives the x guidelines and win_xs the y
					// guidelines.
					GuidelineSet guidelineSet = new GuidelineSet(win_ys, win_xs);//一个中间集合，记录每个结点的坐标
					guidelineSet.Freeze();
					dc.PushGuidelineSet(guidelineSet); //中间集合放到绘图框架

					double[] toImg_left = new double[] { renderRect.Left, renderRect.Left + scaledMargin.Left, renderRect.Right - scaledMargin.Right, renderRect.Right };
					double[] toImg_top = new double[] { renderRect.Top, renderRect.Top + scaledMargin.Top, renderRect.Bottom - scaledMargin.Bottom, renderRect.Bottom };

					for (int y = 0; y < 3; y++)
					{
						for (int x = 0; x < 3; x++)
						{
							ImageBrush brush = new ImageBrush(ImagePath);
							brush.Opacity = Opacity;

							// The Viewbox takes the relative 0..1 fractions from img_ys and
							// img_xs; Math.Max keeps sizes from going negative, since Rect rejects
							// a negative width or height.
							brush.Viewbox = new Rect(img_ys[x], img_xs[y], Math.Max(0, img_ys[x + 1] - img_ys[x]), Math.Max(0, img_xs[y + 1] - img_xs[y]));
							dc.DrawRectangle(brush, null, new Rect(toImg_left[x], toImg_top[y], Math.Max(0, toImg_left[x + 1] - toImg_left[x]), Math.Max(0, toImg_top[y + 1] - toImg_top[y])));
						}
					}
					// Pops the guideline set pushed above, so later drawing on dc is not snapped
					// to it.
					dc.Pop();

				}
				else
				{
					// Without the nine-grid, the whole image is stretched over renderRect.
					ImageBrush ImageBrush = new ImageBrush(ImagePath);
					ImageBrush.Opacity = Opacity;
					dc.DrawRectangle(ImageBrush, null, renderRect);
				}
			}
		}

		/// <summary>
		/// 将边距限制在贴图尺寸和绘制区域尺寸之内
		/// </summary>
		private static Thickness Clamp(Thickness margin, Size firstMax, Size secondMax)
		{
			double left = Clamp(margin.Left, firstMax.Width, secondMax.Width);
			double top = Clamp(margin.Top, firstMax.Height, secondMax.Height);
			double right = Clamp(margin.Right, firstMax.Width - left, secondMax.Width - left);
			double bottom = Clamp(margin.Bottom, firstMax.Height - top, secondMax.Height - top);
			return new Thickness(left, top, right, bottom);
		}
		private static double Clamp(double value, double firstMax, double secondMax)
		{
			return ((Math.Max(0, Math.Min(Math.Min(value, firstMax), secondMax))));
		}
	}
}
