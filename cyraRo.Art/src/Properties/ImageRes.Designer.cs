namespace cyraRo.Art.Properties
{
    /// <summary>
    /// Strongly typed access to ImageRes.resx. The images are blank 16x16 placeholders for the
    /// missing toolbar art.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ImageRes
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("cyraRo.Art.Properties.ImageRes", typeof(ImageRes).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap add
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add", resourceCulture); }
        }

        internal static System.Drawing.Bitmap add_user_form
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add_user_form", resourceCulture); }
        }

        internal static System.Drawing.Bitmap buy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("buy", resourceCulture); }
        }

        internal static System.Drawing.Bitmap clear
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clear", resourceCulture); }
        }

        internal static System.Drawing.Bitmap copy_as
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("copy_as", resourceCulture); }
        }

        internal static System.Drawing.Bitmap del
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("del", resourceCulture); }
        }

        internal static System.Drawing.Bitmap down
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("down", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edit_user_form
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edit_user_form", resourceCulture); }
        }

        internal static System.Drawing.Bitmap help
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("help", resourceCulture); }
        }

        internal static System.Drawing.Bitmap refresh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh", resourceCulture); }
        }

        internal static System.Drawing.Bitmap run_all
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("run_all", resourceCulture); }
        }

        internal static System.Drawing.Bitmap run_one
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("run_one", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stop_all
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stop_all", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stop_one
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stop_one", resourceCulture); }
        }

        internal static System.Drawing.Bitmap up
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("up", resourceCulture); }
        }

        internal static System.Drawing.Bitmap user
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("user", resourceCulture); }
        }

        internal static System.Drawing.Bitmap version
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("version", resourceCulture); }
        }

        internal static System.Drawing.Bitmap web
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("web", resourceCulture); }
        }
    }
}
