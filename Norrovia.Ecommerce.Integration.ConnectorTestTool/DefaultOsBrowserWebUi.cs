using Microsoft.Identity.Client.Extensibility;
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    /// <summary>
    /// Signs in through the system browser: opens the authorization URL there and waits on the
    /// local redirect URI for the one redirect that carries the authorization code.
    /// </summary>
    class DefaultOsBrowserWebUi : ICustomWebUi
    {
        private const string CloseBrowserPage = "<html><body>Sign-in is complete. You can close this window and return to the connector test tool.</body></html>";

        public async Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
        {
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(redirectUri.GetLeftPart(UriPartial.Authority) + "/");
                listener.Start();
                Process.Start(authorizationUri.AbsoluteUri);

                var context = await listener.GetContextAsync().ConfigureAwait(false);
                var page = Encoding.UTF8.GetBytes(CloseBrowserPage);
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();

                return context.Request.Url;
            }
        }
    }
}
