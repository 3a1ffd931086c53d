/*
 * Image that draws its Source in nine pieces, so the corners keep their size while the edges and
 * centre stretch. Changing NineGridMargins invalidates the visual, and OnRender then passes the
 * full control rectangle and the margins to DrawImageNineGrid. There the margins are clamped to
 * both the image size and the target size. Four x and four y cut lines, as fractions in the image
 * and as units in the target, then define three rows and three columns that are drawn one by one.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.RankingView.Ui
{
    public class NineGridImage : Image
    {
        public static readonly DependencyProperty NineGridMarginsProperty;

        static NineGridImage()
        {
            // Registered with a change callback so a new margin redraws at once. The default
            // Thickness is zero on every side, which makes the corner and edge pieces zero-sized
            // and draws the whole image as the centre piece.
            NineGridMarginsProperty = DependencyProperty.Register("NineGridMargins", typeof(Thickness), typeof(NineGridImage), new PropertyMetadata(ThicknessPropertyChanged));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NineGridImage), new FrameworkPropertyMetadata(typeof(NineGridImage)));
        }

        public Thickness NineGridMargins
        {
            get { return (Thickness)GetValue(NineGridMarginsProperty); }
            set { SetValue(NineGridMarginsProperty, value); }
        }

        private static void ThicknessPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            NineGridImage nineGridImage = obj as NineGridImage;
            if (nineGridImage != null)
            {
                nineGridImage.InvalidateVisual();
            }
        }
        protected override void OnRender(DrawingContext dc)
        {

            try
            {
                // The base Image rendering is never called, so the control shows only what
                // DrawImageNineGrid draws, and nothing at all without a Source.
                if (this.Source == null)
                {
                    return;
                }
                ImageSource bmp = this.Source;
                DrawImageNineGrid(dc, bmp, new Rect(0, 0, this.ActualWidth, this.ActualHeight), this.NineGridMargins, true);

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Draws Image into renderRect; with IsNineGrid false it is one stretched rectangle.
        /// ImageMargin is read in the image's Width and Height units and applied in the same units
        /// to the target, so a 10-unit corner stays 10 units.
        /// </summary>
        public static void DrawImageNineGrid(System.Windows.Media.DrawingContext dc, ImageSource Image, Rect renderRect, Thickness ImageMargin, bool IsNineGrid = true, double ImageOpacity = 1)
        {
            ImageSource sourceBitmap = Image;
            if (sourceBitmap != null)
            {
                double imageOpacity = ImageOpacity;

                if (IsNineGrid)
                {
                    // Example: a 40x40 image into a 100x16 target with margins of 10 gives top 10,
                    // but bottom min(10, 30, 6) = 6, leaving a centre row of height 0.
                    Thickness margins = Clamp(ImageMargin, new Size(sourceBitmap.Width, sourceBitmap.Height), renderRect.Size);
                    // The cut lines are pushed as guidelines so WPF snaps the piece edges to
                    // device pixels, which keeps neighbouring pieces from leaving gaps. They are
                    // measured from 0, so they match the drawn edges when renderRect starts at the
                    // origin, as OnRender passes it.
                    double[] xs = new double[] { 0, margins.Left, renderRect.Width - margins.Right, renderRect.Width };
                    double[] ys = new double[] { 0, margins.Top, renderRect.Height - margins.Bottom, renderRect.Height };

                    System.Windows.Media.GuidelineSet gl = new System.Windows.Media.GuidelineSet(xs, ys);
                    gl.Freeze();
                    dc.PushGuidelineSet(gl);

                    // Example: a 40-wide image with left and right margins of 10 gives u = 0,
                    // 0.25, 0.75, 1. Viewbox is in relative units by default, so each piece takes
                    // that fraction of the image.
                    double[] u = new double[] { 0, margins.Left / sourceBitmap.Width, (sourceBitmap.Width - margins.Right) / sourceBitmap.Width, 1 };
                    double[] v = new double[] { 0, margins.Top / sourceBitmap.Height, (sourceBitmap.Height - margins.Bottom) / sourceBitmap.Height, 1 };
                    // With renderRect 0..100 and the same margins, x = 0, 10, 90, 100, so the
                    // centre column's 20 image units stretch over 80.
                    double[] x = new double[] { renderRect.Left, renderRect.Left + margins.Left, renderRect.Right - margins.Right, renderRect.Right };
                    double[] y = new double[] { renderRect.Top, renderRect.Top + margins.Top, renderRect.Bottom - margins.Bottom, renderRect.Bottom };

                    // i walks the rows (v, y) and j the columns (u, x). Math.Max(0, …) keeps each
                    // span from going negative when clamping leaves no room.
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            // Each piece gets its own brush because each needs its own Viewbox.
                            System.Windows.Media.ImageBrush brush = new System.Windows.Media.ImageBrush(sourceBitmap);
                            brush.Opacity = imageOpacity;
                            brush.Viewbox = new Rect(u[j], v[i], Math.Max(0, u[j + 1] - u[j]), Math.Max(0, v[i + 1] - v[i]));
                            dc.DrawRectangle(brush, null, new Rect(x[j], y[i], Math.Max(0, x[j + 1] - x[j]), Math.Max(0, y[i + 1] - y[i])));

                        }
                    }
                    // Pops the guideline set pushed above, so the caller's context is left as it
                    // was.
                    dc.Pop();
                }
                else
                {
                    System.Windows.Media.ImageBrush brush = new System.Windows.Media.ImageBrush(sourceBitmap);
                    brush.Opacity = imageOpacity;
                    dc.DrawRectangle(brush, null, renderRect);
                }
            }
        }
        /// <summary>
        /// Each side is capped by both the image size and the target size. Right and bottom are
        /// capped by what left and top leave, so opposite margins never overlap in either.
        /// </summary>
        private static Thickness Clamp(Thickness margin, Size firstMax, Size secondMax)
        {
            double left = Clamp(margin.Left, firstMax.Width, secondMax.Width);
            double top = Clamp(margin.Top, firstMax.Height, secondMax.Height);
            double right = Clamp(margin.Right, firstMax.Width - left, secondMax.Width - left);
            double bottom = Clamp(margin.Bottom, firstMax.Height - top, secondMax.Height - top);
            return new Thickness(left, top, right, bottom);
        }

        /// <summary>
        /// The result always lies between 0 and the smaller maximum. Negative values, or a negative
        /// maximum, give 0.
        /// </summary>
        private static double Clamp(double value, double firstMax, double secondMax)
        {
            return Math.Max(0, Math.Min(Math.Min(value, firstMax), secondMax));
        }
    }
}
