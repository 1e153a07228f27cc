// Stand-in for the Facebook library, which no registry serves: only the members the module
// calls. Get sends a real GET to the Graph API at the scheme, host and port of the
// "FacebookGraphUrl" setting (Facebook's by default).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;

namespace Facebook
{
    public class FacebookClient
    {
        private readonly string accessToken;

        public FacebookClient()
        {
        }

        public FacebookClient(string accessToken)
        {
            this.accessToken = accessToken;
        }

        /// <summary>
        /// The JSON answer, a JSON object as an IDictionary&lt;string, object&gt;. An error answer
        /// throws an exception with the Graph error's message.
        /// </summary>
        public object Get(string path, object parameters)
        {
            Uri graph = new Uri(ConfigurationManager.AppSettings["FacebookGraphUrl"] ?? "https://graph.facebook.com");
            UriBuilder url = new UriBuilder(new Uri(graph, path)) { Scheme = graph.Scheme, Host = graph.Host, Port = graph.Port };
            var query = HttpUtility.ParseQueryString("");
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(parameters))
                query[property.Name] = Convert.ToString(property.GetValue(parameters));
            if (accessToken != null)
                query["access_token"] = accessToken;
            url.Query = query.ToString();

            JavaScriptSerializer json = new JavaScriptSerializer();
            using (WebClient client = new WebClient())
            {
                try
                {
                    return json.DeserializeObject(client.DownloadString(url.Uri));
                }
                catch (WebException exc) when (exc.Response != null)
                {
                    string answer = new StreamReader(exc.Response.GetResponseStream()).ReadToEnd();
                    var error = (IDictionary<string, object>)((IDictionary<string, object>)json.DeserializeObject(answer))["error"];
                    throw new Exception((string)error["message"], exc);
                }
            }
        }
    }
}
