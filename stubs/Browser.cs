/*
 * Stand-in for the browser control (a renderer that does not run here): InitDriver and
 * InitFilterUrl keep what they are given and let the plug-in's code run.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Obsalin.Shared
{
    public class BrowserView : Panel
    {
        public string DriverPath;
        public string[] FilterUrls;
        public CoreWebView2WebResourceContext FilterContext;

        public Task InitDriver(string driverPath)
        {
            DriverPath = driverPath;
            return Task.CompletedTask;
        }

        public void InitFilterUrl(string[] filterUrls, CoreWebView2WebResourceContext context)
        {
            FilterUrls = filterUrls;
            FilterContext = context;
        }
    }
}
