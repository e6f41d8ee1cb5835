/*
 * Gives typed access to the assembly's embedded resources through one ResourceManager, created on
 * first use and reused after that.
 */
namespace FINANCEIRO.Properties
{
    /// <summary>
    /// Imagens do projeto (Properties/Resources.resx) lidas pelos designers dos relatórios.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("FINANCEIRO.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap _10_Search_24x24
        {
            // GetObject returns null when no resource has this name, and the property then returns
            // null.
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_10_Search_24x24"); }
        }
    }
}
