/*
 * Pulls the newest version and its download link out of the update page's text and compares that
 * version with the running application's ProductVersion.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace belvoRix.Logic
{
    public class CheckForUpdatesParsing
    {
        private string _downloadLink = string.Empty;
        private string _verWithDots = string.Empty;

        public string WebVersion
        {
            get => _verWithDots;

            private set
            {
                _verWithDots = value;
            }
        }

        public string WebDownloadLink
        {
            get => _downloadLink;

            private set
            {
                _downloadLink = value;
            }
        }

        public WebUpdateStatus CheckData(string webData)
        {
            string version = string.Empty;
            string resultOfInterest = string.Empty;
            int webVerInt = 0;
            WebUpdateStatus status = WebUpdateStatus.WEB_UNDEFINED;
            // Everything below works on a 200-character window that starts at the "latest version
            // :" marker; when the marker isn't found, the page counts as a general error.
            int start = webData.IndexOf("latest version :");
            if (start > 0)
            {
                resultOfInterest = webData.Substring(start, 200);
                CustomPrints.OutputLogging(resultOfInterest);
                if (start > 0)
                {
                    string regMatch = @"\d{1}.\d{1}.\d{1}.\d{1}.zip";
                    Match re = Regex.Match(resultOfInterest, regMatch);
                    if (re.Success)
                    {
                        WebVersion = resultOfInterest.Substring(re.Index, re.Length - (".zip").Length);
                        webVerInt = int.Parse(WebVersion.Replace(".", ""));
                    }
                }
            }
            else
            {
                return WebUpdateStatus.WEB_ERROR_GENERAL;
            }
            if (webVerInt > int.Parse(Application.ProductVersion.ToString().Replace(".", "")))
            {
                start = resultOfInterest.IndexOf("href=\"");
                // The link is the text between href=" and the next quote inside the window; when a
                // newer version has no href there, the status stays WEB_UNDEFINED.
                if (start > 0)
                {
                    version = resultOfInterest.Substring(start + "href=\"".Length);
                    WebDownloadLink = version.Substring(0, version.IndexOf("\""));
                    status = WebUpdateStatus.WEB_OK_NEWAVAILIBLE;
                }
            }
            else
            {
                status = WebUpdateStatus.WEB_OK_UPTODATE;
            }
            return status;
        }
    }
}
