using System.IO;
using System.Web.Configuration;
using System.Web.Hosting;

public static class Util
{
    // The folder of attached files (setting FileUploadPath), ending in a separator
    public static string GetFileUploadPath()
    {
        return HostingEnvironment.MapPath(WebConfigurationManager.AppSettings["FileUploadPath"]).TrimEnd('/') + Path.DirectorySeparatorChar;
    }
}
