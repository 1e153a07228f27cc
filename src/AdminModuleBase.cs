using DotNetNuke.Entities.Modules;

namespace EvriRen.Modules.LanraVexnews.Library
{
    /// <summary>Base of the module's admin controls.</summary>
    public class AdminModuleBase : PortalModuleBase
    {
        /// <summary>The module's control folder.</summary>
        protected string _ControlPath
        {
            get { return ControlPath; }
        }
    }
}
