/*
 * Exposes the project's bitmaps as typed static properties, each fetched by its resource name from
 * one ResourceManager. The manager is created on first access and reused by every property after
 * that.
 */
namespace ESTOQUE.Properties
{
    /// <summary>
    /// Imagens do projeto (Properties/Resources.resx) lidas pelos designers e telas do estoque.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read, then holds the manager for the rest of
        /// the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource name, since the manager looks
                // resources up by it.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ESTOQUE.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for a name not found among the resources, and the cast then
        /// passes that null on to the caller.
        /// </summary>
        internal static global::System.Drawing.Bitmap _1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_1"); }
        }

        internal static global::System.Drawing.Bitmap _10_Search_16x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_10_Search_16x16"); }
        }

        internal static global::System.Drawing.Bitmap _15_Tick_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_15_Tick_32x32"); }
        }

        internal static global::System.Drawing.Bitmap _new
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_new"); }
        }

        internal static global::System.Drawing.Bitmap Delete1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delete1"); }
        }

        internal static global::System.Drawing.Bitmap delete_2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete_2"); }
        }

        internal static global::System.Drawing.Bitmap printer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("printer"); }
        }

        internal static global::System.Drawing.Bitmap Undo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Undo"); }
        }

        internal static global::System.Drawing.Bitmap wizard
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("wizard"); }
        }
    }
}
