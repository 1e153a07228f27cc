using System.Web;

namespace EvriRen.Modules.LanraVexNews.Common.View
{
    public class CommonView
    {
        /// <summary>The request's social-group context as a query-string fragment, empty when there is none.</summary>
        public static string GetSocialQueryString(HttpRequest request)
        {
            string groupId = request.QueryString["groupid"];
            return string.IsNullOrEmpty(groupId) ? string.Empty : "&groupid=" + HttpUtility.UrlEncode(groupId);
        }
    }
}
