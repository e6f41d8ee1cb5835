namespace FORMSSELFCHECKOUT.Properties
{
    /// <summary>
    /// Imagens do projeto (Properties/Resources.resx): o logo da tela de venda e da escolha de tema.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("FORMSSELFCHECKOUT.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap logo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo"); }
        }
    }
}
