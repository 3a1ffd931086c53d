/*
 * Wraps a compiled pixel shader as a WPF ShaderEffect with two inputs: the brush sampled in
 * sampler register 0 and a colour in shader constant register 0. The shader is loaded once into a
 * static field and shared by every instance.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Zenterix.PropModule.SharderEffect
{
    public class TransparentVideosEffect : ShaderEffect
    {
        private static PixelShader _shader = new PixelShader() { UriSource = new System.Uri("pack://application:,,,/Zenterix.PropModule;Component/SharderEffect/TransparentVideosEffect.ps") };
        public TransparentVideosEffect()
        {
            PixelShader = _shader;

            // UpdateShaderValue pushes the current values to the shader now, so the default colour
            // reaches it before any property is ever set.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(TransparentColorProperty);
        }

        public Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        public static readonly DependencyProperty InputProperty =
            RegisterPixelShaderSamplerProperty("Input", typeof(TransparentVideosEffect), 0);

        /// <summary>
        /// Bound to constant register 0 through PixelShaderConstantCallback(0); the default is
        /// opaque black (alpha 255, RGB 0,0,0).
        /// </summary>
        public static readonly DependencyProperty TransparentColorProperty = DependencyProperty.Register("transparentColor",
            typeof(Color), typeof(TransparentVideosEffect), new UIPropertyMetadata(Color.FromArgb(255, 00, 00, 00), PixelShaderConstantCallback(0)));


        public Color TransparentColor
        {
            get { return (Color)GetValue(TransparentColorProperty); }
            set { SetValue(TransparentColorProperty, value); }
        }
    }
}
