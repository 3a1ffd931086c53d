/*
 * Supplies the look of TV-style barrage items: nine text brushes with a parallel ARGB colour
 * table, nine background images loaded from embedded resources, and frame and font sizes, all
 * keyed by a background index. The constructor fills the static tables. The getters map an index
 * to a value and fall back when the index is out of range. DrawTvBkByIndex combines them to paint
 * one item: it stretches the background with DrawImageNineGrid, then draws the text with a dark
 * outline and the index's colour on top. Indices 0–5 use the small frame and the other indices
 * below 9 use the large one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;

namespace Zenterix.ViewFrame.BarrageView
{
    public class TvBarrageResource
    {
        /// <summary>
        /// Static, so every instance reads the same tables, which the constructor assigns; the
        /// brushes, _tvFontColor and _indexBkImage are all indexed by the same background index
        /// 0–8.
        /// </summary>
        public static SolidColorBrush[] _fontTvBrushs;
        public static uint[] _tvFontColor;

        /// <summary>
        /// Maps a background index to its image; an index whose load threw or never ran is absent,
        /// and GetTvBkImage then returns null.
        /// </summary>
        public static Dictionary<int, BitmapImage> _indexBkImage = new Dictionary<int,BitmapImage>();
        /// <summary>
        /// Frame used by indices 0–5; _tvLargeBkSize is used by the other indices below 9.
        /// </summary>
        public Size _tvSmallBkSize = new Size(66, 40);
        public Size _tvLargeBkSize = new Size(88, 50);

        public TvBarrageResource()
        {
            InitTvBarrageInfo();
        }

        /// <summary>
        /// Any exception while building the tables is swallowed; images loaded before the failure
        /// stay in the dictionary and the rest stay missing.
        /// </summary>
        private void InitTvBarrageInfo()
        {
            try
            {
                _fontTvBrushs = new SolidColorBrush[]
                {
                        new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)),
                        new SolidColorBrush(Color.FromArgb(255, 159, 222, 51)),
                        new SolidColorBrush(Color.FromArgb(255, 51, 222, 101)),
                        new SolidColorBrush(Color.FromArgb(255, 80, 219, 219)),
                        new SolidColorBrush(Color.FromArgb(255, 26, 187, 255)),
                        new SolidColorBrush(Color.FromArgb(255, 255, 118, 182)),
                        new SolidColorBrush(Color.FromArgb(255, 255, 81, 81)),
                        new SolidColorBrush(Color.FromArgb(255, 255, 131, 0)),  
                        new SolidColorBrush(Color.FromArgb(255, 255, 222, 0)),
                };
                _tvFontColor = new uint[] { 0xffffffff, 0xffb2de33, 0xff3de365, 0xff50dbdb, 0xff1abbff, 0xffff76b6, 0xffff5151, 0xffff8300, 0xffffde00 };

                for (int i = 0; i < 9; i++)
                {
                    // Builds a WPF pack URI for the embedded resource named after the index, 0.png
                    // through 8.png.
                    string path = string.Format("pack://application:,,,/Zenterix.ViewFrame.BarrageView;Component/Resources/{0}.png", i);
                    _indexBkImage.Add(i, new BitmapImage(new Uri(path)));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Indices outside 0–8 fall back to the first brush instead of throwing; GetTvFontColor
        /// uses the same fallback.
        /// </summary>
        public SolidColorBrush GetTvFontBrush(int tvBkIndex)
        {
            if (tvBkIndex >= 0 && tvBkIndex < 9)
            {
                return _fontTvBrushs[tvBkIndex];
            }

            return _fontTvBrushs[0];
        }

        public uint GetTvFontColor(int tvBkIndex)
        {
            if (tvBkIndex >= 0 && tvBkIndex < 9)
            {
                return _tvFontColor[tvBkIndex];
            }

            return _tvFontColor[0];
        }

        /// <summary>
        /// Index 0–5 gives the small width (66), any other index below 9 gives the large width
        /// (88), and 9 or above gives 0.
        /// </summary>
        public double GetTvFrameWidth(int tvBkIndex)
        {
            if (tvBkIndex >= 0 && tvBkIndex < 6)
            {
                return _tvSmallBkSize.Width;
            }
            else if (tvBkIndex < 9)
            {
                return _tvLargeBkSize.Width;
            }

            return 0;
        }

        /// <summary>
        /// Same split as the width: 40 for 0–5, 50 for other indices below 9, 0 otherwise.
        /// </summary>
        public double GetTvFrameHeight(int tvBkIndex)
        {
            if (tvBkIndex >= 0 && tvBkIndex < 6)
            {
                return _tvSmallBkSize.Height;
            }
            else if (tvBkIndex < 9)
            {
                return _tvLargeBkSize.Height;
            }

            return 0;
        }

        /// <summary>
        /// Font size follows the frame: 24 for 0–5, 30 for other indices below 9, and 25 for 9 or
        /// above.
        /// </summary>
        public double GetTvFontSize(int tvBkIndex)
        {
            if (tvBkIndex >= 0 && tvBkIndex < 6)
            {
                return 24;
            }
            else if (tvBkIndex < 9)
            {
                return 30;
            }

            return 25;
        }

        public BitmapImage GetTvBkImage(int tvBkIndex)
        {
            if (_indexBkImage.ContainsKey(tvBkIndex))
            {
                return _indexBkImage[tvBkIndex];
            }

            return null;
        }

        /// <summary>
        /// Paints one TV barrage item into rect. The text origin moves right by the image's fixed
        /// left border (50 or 68), the same Left margin passed to the nine-grid call, and 3 down.
        /// ratio only chooses the outline opacity: below 0 the outline is opaque, otherwise it is
        /// 0.65.
        /// </summary>
        public void DrawTvBkByIndex(DrawingContext dc, Rect rect, int tvBkIndex, FormattedText fmtText, double ratio = 1)
        {
            SolidColorBrush strokeBrush = new SolidColorBrush(Color.FromArgb(255, 0x20, 0x20, 0x20));
            SolidColorBrush fontBrush = GetTvFontBrush(tvBkIndex);

            Point textPoint = rect.TopLeft;
            if (tvBkIndex >= 0 && tvBkIndex < 6)
            {
                DrawImageNineGrid(dc, GetTvBkImage(tvBkIndex), rect, new Thickness(50, 35, 10, 5));
                textPoint.Offset(50, 3);
            }
            else if (tvBkIndex < 9)
            {
                DrawImageNineGrid(dc, GetTvBkImage(tvBkIndex), rect, new Thickness(68, 45, 10, 5));
                textPoint.Offset(68, 3);
            }

            // With a null fmtText only the background is drawn.
            if (fmtText != null)
            {
                Point pointRun = textPoint;
                if (ratio < 0.0)
                {
                    dc.PushOpacity(1.0);
                }
                else
                {
                    dc.PushOpacity(0.65);
                }

                // Draws the text four times in the dark brush, each copy shifted one unit, to form
                // an outline: starting from textPoint (x, y) the copies land at (x+1, y), (x-1,
                // y), (x, y+1) and (x, y-1).
                fmtText.SetForegroundBrush(strokeBrush);
                pointRun.Offset(1, 0);
                dc.DrawText(fmtText, pointRun);
                pointRun.Offset(-2, 0);
                dc.DrawText(fmtText, pointRun);
                pointRun.Offset(1, 1);
                dc.DrawText(fmtText, pointRun);
                pointRun.Offset(0, -2);
                dc.DrawText(fmtText, pointRun);

                // The caller's FormattedText is recoloured in place and keeps the font brush after
                // this call; Pop removes the opacity pushed above, so the final fill is drawn at
                // full opacity over the outline.
                fmtText.SetForegroundBrush(fontBrush);
                dc.Pop();
                dc.DrawText(fmtText, textPoint);
            }
        }

        /// <summary>
        /// Draws an image into rect as a 3×3 grid in which corners keep their size, edges stretch
        /// along one axis and the centre stretches both ways; ImageMargin gives the fixed border
        /// widths in image units. With IsNineGrid false the whole image is stretched into rect, and
        /// a null image draws nothing.
        /// </summary>
        public static void DrawImageNineGrid(DrawingContext dc, ImageSource Image, Rect rect, Thickness ImageMargin, bool IsNineGrid = true, double ImageOpacity = 1.0)
        {
            ImageSource source = Image;
            if (source != null)
            {
                double opacity = ImageOpacity;
                if (IsNineGrid)
                {
                    // Example: image 100×60, rect 200×40, margin (50,35,10,5) clamps to
                    // (50,35,10,5); destination columns are 0–50, 50–190 and 190–200, and the
                    // middle row runs from 35 to 35, so it collapses to zero height.
                    Thickness margin = Clamp(ImageMargin, new Size(source.Width, source.Height), rect.Size);
                    double[] xGuidelines = new double[] { 0, margin.Left, rect.Width - margin.Right, rect.Width };
                    double[] yGuidelines = new double[] { 0, margin.Top, rect.Height - margin.Bottom, rect.Height };
                    // Guidelines at the cell borders help align the tile edges to device pixels;
                    // the set is pushed here and popped after the loop.
                    GuidelineSet guidelines = new GuidelineSet(xGuidelines, yGuidelines);
                    guidelines.Freeze();
                    dc.PushGuidelineSet(guidelines);
                    // Source cell borders as fractions of the image, since the brush Viewbox is
                    // relative by default; xableSet and yableSet hold the matching destination
                    // borders in rect's coordinates.
                    double[] xOffsets = new double[] { 0, margin.Left / source.Width, (source.Width - margin.Right) / source.Width, 1 };
                    double[] yOffsets = new double[] { 0, margin.Top / source.Height, (source.Height - margin.Bottom) / source.Height, 1 };
                    double[] xableSet = new double[] { rect.Left, rect.Left + margin.Left, rect.Right - margin.Right, rect.Right };
                    double[] yableSet = new double[] { rect.Top, rect.Top + margin.Top, rect.Bottom - margin.Bottom, rect.Bottom };
                    for (int y = 0; y < 3; ++y)
                    {
                        for (int x = 0; x < 3; ++x)
                        {
                            ImageBrush brush = new ImageBrush(source);
                            brush.Opacity = opacity;
                            // Math.Max stops a collapsed cell from getting a negative width or
                            // height.
                            brush.Viewbox = new Rect(xOffsets[x], yOffsets[y], Math.Max(0.0, xOffsets[x + 1] - xOffsets[x]), Math.Max(0.0, yOffsets[y + 1] - yOffsets[y]));
                            dc.DrawRectangle(brush, null, new Rect(xableSet[x], yableSet[y], Math.Max(0.0, xableSet[x + 1] - xableSet[x]), Math.Max(0.0, yableSet[y + 1] - yableSet[y])));
                        }
                    }

                    dc.Pop();
                }
                else
                {
                    ImageBrush brush = new ImageBrush(source);
                    brush.Opacity = opacity;
                    dc.DrawRectangle(brush, null, rect);
                }
            }
        }

        /// <summary>
        /// Left and top are limited by both the image size and the rect size first. Right and
        /// bottom are then limited to what remains, so left plus right never exceeds either width,
        /// and top plus bottom never exceeds either height.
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
        /// Limits value to the smaller of both maxima and never below 0; for example (50, 100, 40)
        /// gives 40 and (-3, 10, 10) gives 0.
        /// </summary>
        private static double Clamp(double value, double firstMax, double secondMax)
        {
            return Math.Max(0.0, Math.Min(Math.Min(value, firstMax), secondMax));
        }
    }
}
