using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage
{
    /// <summary>
    /// The barrage layer's fade over the AI mask (channel 1). Its pixel shader is not in the code,
    /// so the effect carries its inputs and draws the layer unchanged.
    /// </summary>
    public class FadeInWeightEffect : ShaderEffect
    {
        public static readonly DependencyProperty IChanel1Property =
            RegisterPixelShaderSamplerProperty("IChanel1", typeof(FadeInWeightEffect), 1);

        public static readonly DependencyProperty ImgFadeProperty =
            DependencyProperty.Register("ImgFade", typeof(double), typeof(FadeInWeightEffect), new UIPropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public static readonly DependencyProperty MaskMinFadeProperty =
            DependencyProperty.Register("MaskMinFade", typeof(double), typeof(FadeInWeightEffect), new UIPropertyMetadata(1.0, PixelShaderConstantCallback(1)));

        public Brush IChanel1
        {
            get { return (Brush)GetValue(IChanel1Property); }
            set { SetValue(IChanel1Property, value); }
        }

        public double ImgFade
        {
            get { return (double)GetValue(ImgFadeProperty); }
            set { SetValue(ImgFadeProperty, value); }
        }

        public double MaskMinFade
        {
            get { return (double)GetValue(MaskMinFadeProperty); }
            set { SetValue(MaskMinFadeProperty, value); }
        }
    }
}
