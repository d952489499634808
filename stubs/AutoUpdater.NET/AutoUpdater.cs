// Stand-in for the AutoUpdater.NET package (AutoUpdaterDotNET.AutoUpdater), which the NuGet registry
// here does not serve. Only the members udsRENVAVO calls: it reads the update XML in the background,
// asks the user when a newer version is offered and downloads it; any failure is silent.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static Version InstalledVersion;
        public static string DownloadPath;

        public static void Start(string url)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        XmlDocument xml = new XmlDocument();
                        xml.LoadXml(client.DownloadString(url));
                        Version version = new Version(xml.SelectSingleNode("//item/version").InnerText.Trim());
                        string fileUrl = xml.SelectSingleNode("//item/url").InnerText.Trim();
                        if (version > InstalledVersion &&
                            MessageBox.Show("Version " + version + " is available. Download it now?", "Update", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            client.DownloadFile(fileUrl, Path.Combine(DownloadPath, Path.GetFileName(new Uri(fileUrl).LocalPath)));
                        }
                    }
                }
                catch (Exception)
                {
                }
            });
        }
    }
}
