/*
 * Adds stylesheet links to the head of the page it was built with. The page needs a server-side
 * head, since Header is null otherwise.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace EvriRen.Modules.LanraVexNews
{
    public class ResourceManager
    {
        private readonly Page page;

        public ResourceManager(Page page)
        {
            this.page = page;
        }

        /// <summary>Adds a stylesheet link to the page's head.</summary>
        public void RegisterStyleSheet(string path)
        {
            HtmlLink link = new HtmlLink { Href = path };
            link.Attributes["rel"] = "stylesheet";
            page.Header.Controls.Add(link);
        }
    }
}
