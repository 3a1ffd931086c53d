/*
 * A single lazily created view model that exposes a bindable ImageSource and raises change
 * notification through Set.
 */
using BelvaTra.UI;
using System.Windows.Media;
using System;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    internal class RpcMMFNullVm : ViewModelBase
    {
        /// <summary>
        /// Created on first access and shared after that.
        /// </summary>
        public static RpcMMFNullVm Instance => lazyVM.Value;

        private static Lazy<RpcMMFNullVm> lazyVM = new Lazy<RpcMMFNullVm>(() => new RpcMMFNullVm());

        private ImageSource _ImageSource;
        public ImageSource ImageSource
        {
            get => _ImageSource;
            set => Set(nameof(ImageSource), ref _ImageSource, value);
        }
    }
}
