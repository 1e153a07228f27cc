// Stand-in for the TweetSharp library, which no registry serves: only the members the module
// calls. GetRequestToken sends a real OAuth 1.0a request-token request to the address in the
// "TwitterApiUrl" setting (Twitter's by default).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace TweetSharp
{
    /// <summary>
    /// Only the token is kept; TweetSharp's OAuthRequestToken also carries the token secret and the
    /// callback confirmation, which this stub drops from the answer.
    /// </summary>
    public class OAuthRequestToken
    {
        public string Token { get; set; } = "";
    }

    public class TwitterService
    {
        private readonly string consumerKey;
        private readonly string consumerSecret;

        public TwitterService(string consumerKey, string consumerSecret)
        {
            this.consumerKey = consumerKey;
            this.consumerSecret = consumerSecret;
        }

        /// <summary>A refused or failed request gives an empty token; it does not throw.</summary>
        public OAuthRequestToken GetRequestToken()
        {
            string url = (ConfigurationManager.AppSettings["TwitterApiUrl"] ?? "https://api.twitter.com") + "/oauth/request_token";
            // The callback is fixed to oob; TweetSharp also offers an overload that takes a
            // callback URL.
            Dictionary<string, string> oauth = new Dictionary<string, string>
            {
                { "oauth_callback", "oob" },
                { "oauth_consumer_key", consumerKey },
                { "oauth_nonce", Guid.NewGuid().ToString("N") },
                { "oauth_signature_method", "HMAC-SHA1" },
                { "oauth_timestamp", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString() },
                { "oauth_version", "1.0" }
            };
            oauth["oauth_signature"] = Signature("POST", url, oauth, consumerSecret);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentLength = 0;
            request.Headers["Authorization"] = "OAuth " + string.Join(", ", oauth.Select(p => Uri.EscapeDataString(p.Key) + "=\"" + Uri.EscapeDataString(p.Value) + "\""));
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    var answer = HttpUtility.ParseQueryString(reader.ReadToEnd());
                    return new OAuthRequestToken { Token = answer["oauth_token"] ?? "" };
                }
            }
            catch (WebException)
            {
                return new OAuthRequestToken();
            }
        }

        /// <summary>The HMAC-SHA1 signature of OAuth 1.0a over the request's oauth_ parameters.</summary>
        internal static string Signature(string method, string url, IDictionary<string, string> oauth, string consumerSecret)
        {
            string parameters = string.Join("&", oauth.Where(p => p.Key != "oauth_signature")
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)).OrderBy(p => p, StringComparer.Ordinal));
            string signatureBase = method + "&" + Uri.EscapeDataString(url) + "&" + Uri.EscapeDataString(parameters);
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Uri.EscapeDataString(consumerSecret) + "&")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));
            }
        }
    }
}
