// The client's shared state, its texts and its icons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.Client.Global
{
    /// <summary>What the shell sets at log-in: the user, the main window and the temp folder.</summary>
    public static class Global
    {
        public static Guid LoginUserId { get; set; }
        public static Form FrmMain { get; set; }
        public static string TempPath { get; set; }

        /// <summary>Whether the licence holds the feature; the server decides.</summary>
        public static bool IsEnabled(ClientFeatureType feature)
        {
            return ServerProvider.Server.LicenseDB.IsEnabled(feature);
        }
    }
}

namespace PELDEBEX.Client.Language
{
    public static class LanguageService
    {
        private static Dictionary<string, string> m_strings;

        /// <summary>The English text for the key, from the strings file; the key itself when it has none.</summary>
        public static string GetString(string key)
        {
            if (m_strings == null)
            {
                Dictionary<string, string> strings = new Dictionary<string, string>();
                using (Stream stream = typeof(LanguageService).Assembly.GetManifestResourceStream("Strings.txt"))
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int split = line.IndexOf('=');
                        if (split > 0) strings[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
                m_strings = strings;
            }

            string text;
            return m_strings.TryGetValue(key, out text) ? text : key;
        }
    }
}

namespace PELDEBEX.Client.Icon
{
    /// <summary>
    /// The client's icons by index. The art is missing: each image is a placeholder, a plain
    /// square of its own shade.
    /// </summary>
    public static class ControlIconList
    {
        public const int Note = 0;
        public const int Calendar = 1;
        public const int Task = 2;
        public const int Email = 3;
        public const int Opportunity = 4;
        public const int Lead = 5;
        public const int Company = 6;
        public const int Contact = 7;
        public const int Project = 8;
        public const int User = 9;
        public const int CategoryNode = 10;

        private static ImageList m_imageList;

        public static ImageList ImageList
        {
            get
            {
                if (m_imageList == null)
                {
                    ImageList list = new ImageList() { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
                    for (int i = 0; i <= CategoryNode; i++)
                    {
                        Bitmap image = new Bitmap(16, 16);
                        using (Graphics g = Graphics.FromImage(image))
                            g.Clear(Color.FromArgb(255, 40 + i * 20, 200 - i * 15, 120));
                        list.Images.Add(image);
                    }
                    m_imageList = list;
                }
                return m_imageList;
            }
        }
    }
}
