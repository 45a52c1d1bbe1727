using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
namespace Configuration
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ImageResources
    {
        private static global::System.Resources.ResourceManager resourceManager;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal ImageResources()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                if ((resourceManager == null))
                {
                    global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager(App.Strings.StringTable.mxv(), typeof(ImageResources).Assembly);
                    resourceManager = manager;
                }
                return resourceManager;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        /// <summary>The About page's logo: a blank placeholder, the original image is not in the sources.</summary>
        internal static System.Drawing.Bitmap LogoImage()
        {
            return App.Editor.Icons.Placeholder(224, 32);
        }
        internal static System.Drawing.Bitmap GetBitmap01()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mys(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap02()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.myt(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap03()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.myu(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap04()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.myv(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap05()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.myw(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap06()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.myx(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap07()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.myy(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap08()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.myz(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap09()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mza(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap10()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mzb(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap11()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mzc(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap12()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mzd(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap13()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mze(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap14()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mzf(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap GetBitmap15()
        {
            object obj = Manager.GetObject(App.Strings.StringTable.mzg(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
