/*
 * Builds the physical upload folder from the FileUploadPath app setting.
 */
using System.IO;
using System.Web.Configuration;
using System.Web.Hosting;

public static class Util
{
    public static string GetFileUploadPath()
    {
        // A trailing '/' is trimmed and a separator appended, so a file name can be concatenated
        // directly.
        return HostingEnvironment.MapPath(WebConfigurationManager.AppSettings["FileUploadPath"]).TrimEnd('/') + Path.DirectorySeparatorChar;
    }
}
