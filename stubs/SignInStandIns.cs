// Stand-ins for the two sign-in services the module checks credentials with, served by the
// example site: Twitter's OAuth request-token endpoint and the Graph API's oauth/access_token.
// Each knows the apps registered in the site's settings ("TwitterApp.KEY" and "FacebookApp.ID",
// valued with the secret).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
using TweetSharp;

namespace SignInStandIns
{
    /// <summary>POST /oauth/request_token: a new token when the request is signed with a registered app's secret, else 401.</summary>
    public class TwitterRequestToken : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            Dictionary<string, string> oauth = new Dictionary<string, string>();
            foreach (Match parameter in Regex.Matches(context.Request.Headers["Authorization"] ?? "", "([\\w%.~-]+)=\"([^\"]*)\""))
                oauth[Uri.UnescapeDataString(parameter.Groups[1].Value)] = Uri.UnescapeDataString(parameter.Groups[2].Value);

            string key, signature;
            string secret = oauth.TryGetValue("oauth_consumer_key", out key) ? ConfigurationManager.AppSettings["TwitterApp." + key] : null;
            if (secret == null || !oauth.TryGetValue("oauth_signature", out signature) ||
                signature != TwitterService.Signature(context.Request.HttpMethod, context.Request.Url.GetLeftPart(UriPartial.Path), oauth, secret))
            {
                context.Response.StatusCode = 401;
                return;
            }
            context.Response.Write("oauth_token=" + Guid.NewGuid().ToString("N") + "&oauth_token_secret=" + Guid.NewGuid().ToString("N") + "&oauth_callback_confirmed=true");
        }
    }

    /// <summary>GET /oauth/access_token: an app access token for a registered app's client credentials, else an OAuth error with 400.</summary>
    public class GraphAccessToken : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            var query = context.Request.QueryString;
            string secret = ConfigurationManager.AppSettings["FacebookApp." + query["client_id"]];
            context.Response.ContentType = "application/json";
            if (query["grant_type"] == "client_credentials" && secret != null && secret == query["client_secret"])
            {
                context.Response.Write("{\"access_token\":\"" + Guid.NewGuid().ToString("N") + "\",\"token_type\":\"bearer\"}");
                return;
            }
            context.Response.StatusCode = 400;
            context.Response.Write("{\"error\":{\"message\":\"Error validating " + (secret == null ? "application. Invalid application ID." : "client secret.") + "\",\"type\":\"OAuthException\",\"code\":1}}");
        }
    }
}
