/*
 * Hosts a view supplied by a plugin inside this WPF control. When the control loads, it loads the
 * applet plugin library through the plugin service, passes the ViewLayer dependency property value
 * as a creation parameter, and lets the plugin add its element to parContainer's children.
 * Failures during construction or loading are logged and not rethrown.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchPage.LocalUI
{
    /// <summary>
    /// MiniProgramView.xaml 的交互逻辑
    /// </summary>
    public partial class MiniProgramView : UserControl
    {
        /// <summary>
        /// 视图层级
        /// </summary>
        public static readonly DependencyProperty ViewLayerProperty =
            DependencyProperty.Register("ViewLayer", typeof(int), typeof(MiniProgramView));

        /// <summary>
        /// 小程序插件
        /// </summary>
        private IModulePlugin m_appletPlugin = null;

        /// <summary>
        /// 视图层级
        /// </summary>
        public int ViewLayer
        {
            get 
            {
                // Unboxes the stored value; since the property is registered without metadata, it
                // reads 0 until set.
                return (int)GetValue(ViewLayerProperty);
            }
            set
            {
                SetValue(ViewLayerProperty, value);
            }
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public MiniProgramView()
        {
            try
            {
                // If this throws, the error is only logged, so named elements such as parContainer
                // may be unset and the later load then fails into its own catch.
                InitializeComponent();
            }
            catch (Exception exp)
            {
                LogHelper.LogError("MiniProgramView Ctor Fail" + ":" + exp.Message, 2);
            }
        }
        
        /// <summary>
        /// 析构函数
        /// </summary>
        ~MiniProgramView()
        {
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //加载小程序
                if (m_appletPlugin == null)
                {
                    // The null check means Loaded firing again reuses the plugin; a null result
                    // leaves the field null, so the next Loaded retries.
                    m_appletPlugin = PluginService.Instance.LoadPlugin("Zenterix.AppletProxy.dll");
                    if (m_appletPlugin != null)
                    {
                        //参数
                        Dictionary<string, object> CreateParams = new Dictionary<string, object>();
                        // ViewLayer is read once here; later changes are not passed to the plugin.
                        CreateParams.Add("CreateVideoLayout", ViewLayer);

                        //创建视图
                        m_appletPlugin?.CreateElement(parContainer.Children, CreateParams);
                    }
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError("MiniProgramView Load Fail" + ":" + exp.Message, 2);
            }
        }
    }
}
