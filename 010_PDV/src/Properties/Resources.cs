/*
 * Reads the wizard bitmap from the assembly's PDV.Properties.Resources through one ResourceManager
 * created on first use.
 */
namespace PDV.Properties
{
    /// <summary>
    /// Imagens do projeto (Properties/Resources.resx) lidas pelos designers da pré-venda e do orçamento.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on the first access and reused on later reads.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("PDV.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap wizard
        {
            // Each read asks the manager again; a missing entry comes back as null.
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("wizard"); }
        }
    }
}
