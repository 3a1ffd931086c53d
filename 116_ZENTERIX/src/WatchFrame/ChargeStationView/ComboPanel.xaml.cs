/*
 * Draws a combo counter as a row of cached images: a multiply sign followed by the decimal digits
 * of the count. SetCombo turns the count into a list of digit images from the view model,
 * CreateComboBitmap stitches them into one bitmap and records its size, and OnRender draws that
 * bitmap right-aligned. SetCombo does nothing until the Loaded handler has picked up the view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight.Command;
using ZENTERIX;
using Zenterix.WatchFrame.ChargeStationView.ViewModel;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// ComboPanel.xaml 的交互逻辑
    /// </summary>
    public partial class ComboPanel : UserControl {
        private ChargeStationViewModel vm;
        private WriteableBitmap _comboBitmap = null;
        /// <summary>
        /// Size of the last stitched bitmap, set by CreateComboBitmap and read by OnRender to place
        /// it.
        /// </summary>
        public int _comboWidth;
        public int _comboHeight;

        public ComboPanel() {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(CommboPanel_Loaded);
            this.Unloaded += new RoutedEventHandler(CommboPanel_UnLoaded);
        }

        void CommboPanel_Loaded(object sender, RoutedEventArgs e) {
            try {
                if (this.DataContext != null) {
                    vm = this.DataContext as ChargeStationViewModel;
                }
            } catch {
            }
        }

        void CommboPanel_UnLoaded(object sender, RoutedEventArgs e) {

        }

        public void SetCombo(int comboCount) {
            try {
                if (vm == null)
                    return;

                // A negative count clears the bitmap, so the next render draws nothing.
                if (comboCount < 0) {
                    _comboBitmap = null;
                    this.InvalidateVisual();
                    return;
                }

                List<BitmapImage> numBitmpList = new List<BitmapImage>();
                numBitmpList.Add(vm._multiplyBimapImage);

                // Digits are added most significant first, and counts above 9999 are clamped: 1234
                // yields 1, 2, 3, 4 from 1234/1000, 234/100, 34/10 and 1234%10, while 12345 is
                // shown as 9999.
                if (comboCount == 0) {
                    numBitmpList.Add(vm.getBitmapCacheByNum(0));
                } else if (comboCount >= 1000) {
                    if (comboCount > 9999) {
                        comboCount = 9999;
                    }

                    numBitmpList.Add(vm.getBitmapCacheByNum(comboCount / 1000));
                    numBitmpList.Add(vm.getBitmapCacheByNum((comboCount % 1000) / 100));
                    numBitmpList.Add(vm.getBitmapCacheByNum((comboCount % 100) / 10));
                    numBitmpList.Add(vm.getBitmapCacheByNum(comboCount % 10));
                } else if (comboCount >= 100) {
                    numBitmpList.Add(vm.getBitmapCacheByNum(comboCount / 100));
                    numBitmpList.Add(vm.getBitmapCacheByNum((comboCount % 100) / 10));
                    numBitmpList.Add(vm.getBitmapCacheByNum(comboCount % 10));
                } else if (comboCount >= 10) {
                    numBitmpList.Add(vm.getBitmapCacheByNum(comboCount / 10));
                    numBitmpList.Add(vm.getBitmapCacheByNum(comboCount % 10));
                } else {
                    numBitmpList.Add(vm.getBitmapCacheByNum(comboCount % 10));
                }

                _comboBitmap = CreateComboBitmap(numBitmpList);

                numBitmpList.Clear();
                this.InvalidateVisual();
            } catch {
            }
        }

        private WriteableBitmap CreateComboBitmap(List<BitmapImage> numBitmpList) {
            if (numBitmpList.Count  == 0)
                return null;

            WriteableBitmap outMap = null;

            try {
                // The width is the first image's width times the image count, so the sign and all
                // digit images are expected to share that width, and the height comes from the
                // first image alone. Five 20-pixel images give a 100-pixel-wide bitmap.
                Rect rc = new Rect(0, 0, numBitmpList.ElementAt(0).Width  * numBitmpList.Count, numBitmpList.ElementAt(0).Height);
                _comboWidth = (int)rc.Width;
                _comboHeight = (int)rc.Height;

                outMap = new WriteableBitmap(
                (int)rc.Width,
                (int)rc.Height,
                96, 96,
                PixelFormats.Pbgra32, null);

                byte[] pixels = new byte[(int)rc.Width * (int)rc.Height * 4];

                DrawingVisual dv = new DrawingVisual();
                DrawingContext drawingCtx = dv.RenderOpen();
                double dTemp = 0;
                // Images are laid out left to right, each starting where the previous one ended.
                for (int i = 0; i < numBitmpList.Count; i++) {
                    Rect rect = new Rect(dTemp, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                    drawingCtx.DrawImage(numBitmpList.ElementAt(i), rect);
                    dTemp += numBitmpList.ElementAt(i).Width;
                }
                
                drawingCtx.Close();
                drawingCtx = null;

                RenderTargetBitmap rtb = new RenderTargetBitmap((int)rc.Width,                                	// Width
                                                                (int)rc.Height,                               	// Height
                                                                96,                                             // DpiX
                                                                96,                                             // DpiY
                                                                PixelFormats.Pbgra32);                          // PixelFormat
                rtb.Render(dv);
                // Pbgra32 is 32 bits per pixel, so the stride is the width times 4 bytes (400 for
                // a 100-pixel row), matching the size of the pixel buffer above.
                int stride = (rtb.PixelWidth * rtb.Format.BitsPerPixel + 7) / 8;
                rtb.CopyPixels(pixels, stride, 0);
                rtb.Freeze();

                outMap.Lock();
                Int32Rect rect2 = new Int32Rect(0, 0, (int)rc.Width, (int)rc.Height);
                outMap.WritePixels(rect2, pixels, stride, 0);
                outMap.AddDirtyRect(rect2);
                outMap.Unlock();
            } catch (Exception ex) {
            }
            // If a failure comes after outMap is created, outMap is returned as it stands; a
            // failure before that returns null, which OnRender skips.
            return outMap;
        }


        protected override void OnRender(DrawingContext dc) {
            try {
                base.OnRender(dc);

                if (_comboBitmap != null) {
                    Rect rc = new Rect(0, 0, 0, 0);
                    // The bitmap is right-aligned: with ActualWidth 200 and a 100-pixel bitmap it
                    // starts at x 100, while a panel narrower than the bitmap draws it from x 0
                    // instead.
                    if (this.ActualWidth < _comboWidth) {
                        rc = new Rect(0, 0, _comboWidth, _comboHeight);
                    } else {
                        rc = new Rect(this.ActualWidth - _comboWidth, 0, _comboWidth, _comboHeight);
                    }
                    dc.DrawImage(_comboBitmap, rc);
                }
            } catch(Exception ex) {
                // Render failures are logged through the message bus rather than thrown out of
                // OnRender.
                MessageBus.CmdLog.TafLog tLog = new MessageBus.CmdLog.TafLog(string.Format("rock-{0}",ex.Message.ToString()), false);
                MessageBus.CommImpl.Impl.PostMessage(tLog);
            }
        }
    }
}
