// Stand-in for System.DirectoryServices.DirectoryEntry, as no directory can be had here: a bind (NativeObject)
// succeeds for a "user password" line of the file that DIRECTORY_ACCOUNTS names, and throws otherwise.
using System.IO;
using System.Linq;

namespace System.DirectoryServices
{
    public class DirectoryEntry
    {
        public DirectoryEntry() { }
        public DirectoryEntry(string path) { }

        public string Username { get; set; }
        public string Password { get; set; }

        public object NativeObject
        {
            get
            {
                if (!File.ReadAllLines(Environment.GetEnvironmentVariable("DIRECTORY_ACCOUNTS")).Contains(Username + " " + Password))
                    throw new UnauthorizedAccessException("Logon failure");
                return this;
            }
        }
    }
}
