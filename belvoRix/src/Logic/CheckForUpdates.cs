/*
 * Checks a web page for a newer release and offers to open its download link. The constructor
 * prepares a WebClient with no proxy. StartCheckForUpdates then starts a new thread that takes the
 * page address from a freshly read UpdateSettingsFile and downloads the page. It passes the text
 * to the inherited CheckData, which fills WebVersion and WebDownloadLink. Exceptions from the
 * download or the parsing are written to CustomPrints.OutputLogging rather than reaching the
 * caller.
 */
using System;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace belvoRix.Logic
{
    public class CheckForUpdates : CheckForUpdatesParsing
    {
        private WebClient _client;

        public CheckForUpdates()
        {
            InitWebClient();
        }

        private void InitWebClient()
        {
            _client = new WebClient();
            _client.Proxy = null;
            // Clearing the default proxy affects every WebRequest in the process, not only this
            // client.
            WebRequest.DefaultWebProxy = null;
        }

        public void StartCheckForUpdates()
        {
            if (_client != null)
            {
                synchronousdownload();
            }
        }

        private void synchronousdownload()
        {
            // The check runs on a new thread, so the caller isn't blocked, and each call reads the
            // settings file again on that thread.
            new Thread(() => { DownloadUrlSynchronously(PageAddress(new UpdateSettingsFile())); }).Start();
        }

        /// <summary>
        /// The download page, unless the config file names another one.
        /// </summary>
        public static string PageAddress(UpdateSettingsFile settings)
        {
            // An empty updatepage node yields an empty string rather than the fallback; new Uri
            // then throws, and the outer catch logs it.
            return settings.UpdatePage ?? "https://www.downloads.example/downloads/";
        }

        private void DownloadUrlSynchronously(string url)
        {
            using (_client)
            {
                try
                {
                    string data = _client.DownloadString(new Uri(url));
                    WebUpdateStatus status = WebUpdateStatus.WEB_UNDEFINED;
                    try
                    {
                        // Besides the status, CheckData sets WebVersion and WebDownloadLink, which
                        // the message and the link check below read.
                        status = CheckData(data);
                        if (status == WebUpdateStatus.WEB_OK_NEWAVAILIBLE)
                        {
                            if(MessageBox.Show("New version availible (" + WebVersion + ").\n","New version availible.", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                            {
                                Uri link;
                                // A link that doesn't parse as an absolute http or https URI, such
                                // as a relative path or a file: link, is only logged and never
                                // started.
                                if (Uri.TryCreate(WebDownloadLink, UriKind.Absolute, out link)
                                    && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                                {
                                    Process.Start(link.AbsoluteUri);
                                }
                                else
                                {
                                    CustomPrints.OutputLogging("Download link rejected: " + WebDownloadLink);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CustomPrints.OutputLogging(ex.ToString());
                    }
                }
                catch (Exception ex)
                {
                    CustomPrints.OutputLogging(ex.ToString());
                }
                _client.Dispose();
            }
        }
    }
}
