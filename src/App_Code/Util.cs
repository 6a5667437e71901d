using System.IO;
using System.Web.Configuration;
using System.Web.Hosting;

public static class Util
{
    /// <summary>The folder of attached files (setting FileUploadPath), ending in a separator.</summary>
    public static string GetFileUploadPath()
    {
        string path = HostingEnvironment.MapPath(WebConfigurationManager.AppSettings["FileUploadPath"]);
        return path.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
    }
}
