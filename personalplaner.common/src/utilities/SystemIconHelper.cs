/*
 * Builds WPF BitmapSource images from the shell icons linked to files. SystemIcons fills a shared
 * static dictionary on first access by scanning the files directly under drive C, and returns that
 * same instance on every later access. ExtractAssociatedIcon converts the icon of one given path
 * on each call and keeps nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows;

namespace personalplaner.common.utilities
{
    public class SystemIconHelper
    {
        private static Dictionary<string, BitmapSource> _systemIcons;

        public static Dictionary<string, BitmapSource> SystemIcons
        {
            get
            {
                if (_systemIcons == null)
                {
                    ExtractAssociatedIconEx(out _systemIcons);
                }

                return _systemIcons;
            }
        }

      

        private static void ExtractAssociatedIconEx(out Dictionary<string, BitmapSource> icons)
        {
            icons = new Dictionary<string, BitmapSource>();

            var dir = new DirectoryInfo(@"c:\");

            // GetFiles lists only the top level of the folder, not its subfolders.
            foreach (var file in dir.GetFiles())
            {
                System.Drawing.Icon sysicon = System.Drawing.SystemIcons.WinLogo;

                sysicon = System.Drawing.Icon.ExtractAssociatedIcon(file.FullName);

                if (!icons.ContainsKey(file.Extension))
                {
                    sysicon = System.Drawing.Icon.ExtractAssociatedIcon(file.FullName);

                    // An empty Int32Rect takes the whole icon, and the empty size options keep the
                    // icon's own size.
                    BitmapSource bsource = Imaging.CreateBitmapSourceFromHIcon(
                        sysicon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

                    icons.Add(file.FullName, bsource);
                }
            }
        }

        /// <summary>
        /// A path to a file that doesn't exist makes Icon.ExtractAssociatedIcon throw, so callers
        /// must pass an existing file.
        /// </summary>
        public static BitmapSource ExtractAssociatedIcon(string name)
        {
            System.Drawing.Icon sysicon = System.Drawing.SystemIcons.WinLogo;

            sysicon = System.Drawing.Icon.ExtractAssociatedIcon(name);

            return Imaging.CreateBitmapSourceFromHIcon(
                sysicon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
