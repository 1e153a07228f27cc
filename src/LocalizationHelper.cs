namespace EvriRen.Modules.LanraVexNews.FrameworkHelpers
{
    public static class LocalizationHelper
    {
        /// <summary>The same resource file in the custom folder under App_LocalResources, or the file itself when there is none.</summary>
        public static string GetResxFile(string localResourceFile, string customResxFolder)
        {
            if (string.IsNullOrEmpty(customResxFolder))
                return localResourceFile;
            int slash = localResourceFile.LastIndexOf('/');
            return localResourceFile.Substring(0, slash + 1) + customResxFolder + localResourceFile.Substring(slash);
        }
    }
}
