/*
 * Exposes named Bitmap images by passing each read straight to a matching member of the ImageRes
 * resource class. Img holds no state and no cache, so every read repeats the ImageRes lookup, and
 * ImageRes alone decides what object comes back.
 */
using System.Drawing;
using cyraRo.Art.Properties;

namespace cyraRo.Art
{
    /// <summary>
    /// All members are static, so callers read them as Img.ImgAdd without an instance.
    /// </summary>
    public class Img
    {
        #region List

        /// <summary>
        /// Every property is get-only with no setter, so changing an image means changing the
        /// ImageRes reference here.
        /// </summary>
        public static Bitmap ImgAdd
        {
            get { return ImageRes.add; }
        }

        public static Bitmap ImgAddUserForm
        {
            get { return ImageRes.add_user_form; }
        }

        public static Bitmap ImgBuy
        {
            get { return ImageRes.buy; }
        }

        public static Bitmap ImgClear
        {
            get { return ImageRes.clear; }
        }

        public static Bitmap ImgCopyAs
        {
            get { return ImageRes.copy_as; }
        }

        public static Bitmap ImgDel
        {
            get { return ImageRes.del; }
        }

        public static Bitmap ImgEdit
        {
            get { return ImageRes.edit; }
        }

        public static Bitmap ImgEditUserForm
        {
            get { return ImageRes.edit_user_form; }
        }

        public static Bitmap ImgRefresh
        {
            get { return ImageRes.refresh; }
        }

        /// <summary>
        /// If a resource is renamed in ImageRes, only the getter that references it stops
        /// compiling.
        /// </summary>
        public static Bitmap ImgRunAll
        {
            get { return ImageRes.run_all; }
        }

        public static Bitmap ImgRunOne
        {
            get { return ImageRes.run_one; }
        }

        public static Bitmap ImgStopAll
        {
            get { return ImageRes.stop_all; }
        }

        public static Bitmap ImgStopOne
        {
            get { return ImageRes.stop_one; }
        }

        public static Bitmap ImgUp
        {
            get { return ImageRes.up; }
        }

        public static Bitmap ImgDown
        {
            get { return ImageRes.down; }
        }

        public static Bitmap ImgVersion
        {
            get { return ImageRes.version; }
        }

        public static Bitmap ImgUser
        {
            get { return ImageRes.user; }
        }

        public static Bitmap ImgWeb
        {
            get { return ImageRes.web; }
        }

        public static Bitmap ImgHelp
        {
            get { return ImageRes.help; }
        }

        #endregion
    }
}
