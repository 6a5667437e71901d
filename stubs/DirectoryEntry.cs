// Stand-in for System.DirectoryServices.DirectoryEntry (no AD or NDS directory can be had here).
// A bind (NativeObject) succeeds only for a "user password" line of the account list named by
// the environment variable DIRECTORY_ACCOUNTS, and throws otherwise, as a refused bind does.
using System;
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
                string accounts = Environment.GetEnvironmentVariable("DIRECTORY_ACCOUNTS");
                if (accounts == null || !File.ReadAllLines(accounts).Contains(Username + " " + Password))
                    throw new UnauthorizedAccessException("Logon failure: unknown user name or bad password.");
                return this;
            }
        }
    }
}
