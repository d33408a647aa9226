//------------------------------------------------------------------------------
// Ressources de PortesCoulissantes : images des façades GSSET001..GSSET009 (Resources.resx).
// Les images d'origine ne sont pas dans le dépôt : chaque entrée pointe sur une image vide (Resources/blank.png).
//------------------------------------------------------------------------------

namespace PortesCoulissantes.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("PortesCoulissantes.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap GSSET001 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET001");
        internal static global::System.Drawing.Bitmap GSSET002 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET002");
        internal static global::System.Drawing.Bitmap GSSET003 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET003");
        internal static global::System.Drawing.Bitmap GSSET004 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET004");
        internal static global::System.Drawing.Bitmap GSSET005 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET005");
        internal static global::System.Drawing.Bitmap GSSET006 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET006");
        internal static global::System.Drawing.Bitmap GSSET007 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET007");
        internal static global::System.Drawing.Bitmap GSSET008 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET008");
        internal static global::System.Drawing.Bitmap GSSET009 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GSSET009");
    }
}
