using System.Drawing;

namespace Client
{
    /// <summary>
    /// The wizard's pictures. The art is missing: each one is a blank (transparent) placeholder
    /// bitmap of the right size, made once on first use.
    /// </summary>
    internal static class ResourceImages
    {
        private static Image logo2;
        private static Image loadingImage;
        private static Image help;
        private static Image redCross;

        /// <summary>
        /// The logo in the wizard's header (539 x 47).
        /// </summary>
        internal static Image Logo2
        {
            get { return logo2 ?? (logo2 = new Bitmap(539, 47)); }
        }

        /// <summary>
        /// The busy picture shown while a scan or a connection test runs.
        /// </summary>
        internal static Image LoadingImage
        {
            get { return loadingImage ?? (loadingImage = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// The help picture.
        /// </summary>
        internal static Image Help
        {
            get { return help ?? (help = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// The failure mark of a device result.
        /// </summary>
        internal static Image RedCross
        {
            get { return redCross ?? (redCross = new Bitmap(16, 16)); }
        }
    }
}
