namespace Zenterix.PropModule.Resources.WorldBanner {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class giftWorldBannerRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal giftWorldBannerRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenterix.PropModule.Resources.WorldBanner.giftWorldBannerRes", typeof(giftWorldBannerRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;?xml version=&quot;1.0&quot; encoding=&quot;UTF-8&quot;?&gt;
        ///&lt;gbanner&gt;
        ///  &lt;banner propid=&quot;828&quot; top=&quot;10&quot; left=&quot;0&quot; color=&quot;f7469d&quot; nickcolor=&quot;f7469d&quot; /&gt;
        ///  &lt;banner propid=&quot;1&quot; top=&quot;13&quot; left=&quot;0&quot; color=&quot;f7469d&quot; nickcolor=&quot;f7469d&quot; /&gt;
        ///  &lt;banner propid=&quot;2&quot; top=&quot;13&quot; left=&quot;0&quot; color=&quot;f7469d&quot; nickcolor=&quot;f7469d&quot; /&gt;
        ///  &lt;banner propid=&quot;3&quot; top=&quot;13&quot; left=&quot;0&quot; color=&quot;f7469d&quot; nickcolor=&quot;f7469d&quot; /&gt;
        ///  &lt;banner propid=&quot;4&quot; top=&quot;13&quot; left=&quot;0&quot; color=&quot;f7469d&quot; nickcolor=&quot;f7469d&quot; /&gt;
        ///  &lt;banner propid=&quot;5&quot; top=&quot;13&quot; left=&quot;0&quot; color=&quot;f7469d&quot; nickcolor=&quot;f7469d&quot; /&gt;
        ///  &lt;banner propid=&quot;6&quot; t [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string gift_banner_cfg {
            get {
                return ResourceManager.GetString("gift_banner_cfg", resourceCulture);
            }
        }
    }
}
