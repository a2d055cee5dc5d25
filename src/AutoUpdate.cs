using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Linq;

namespace update_test
{
    class AutoUpdate
    {
        private static string remoteVersionURL = "https://raw.githubusercontent.com/sample-owner/console_update/main/version";

        public static void Update()
        {
            //WebClient instance to retrieve text response
            WebClient client = new WebClient();

            // A failed download throws here, and nothing in this method catches it.
            Console.WriteLine("Checking for updates...");

            //Try to access the raw text of the remote version file at GitHub
            string r = client.DownloadString(remoteVersionURL).Trim();

            // Using regex split the raw text into tokens, using 1 or more white spaces as the identifier.
            string[] lines = Regex.Split(r, @"\s+");

            // Get the executable's remote URL from the first token and the expected hash from the second.
            string remoteURL = lines[0];
            // Text with fewer than two tokens makes this index throw, so the file must hold the
            // URL and the hash.
            string expectedHash = lines[1];

            // Get the executabe file's version information
            Version localVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Console.WriteLine("Versiune Assembly: " + localVersion.ToString());
            // If local version number does not equal remote version number proceed with the update.
            if (!r.Equals(localVersion.ToString()))
            {
                PerformUpdate(remoteURL, expectedHash);

            }
        }
        /// <summary>
        /// The URL and hash are passed in but are not used yet.
        /// </summary>
        private static void PerformUpdate(string remoteUrl, string expectedHash)
        {
            Console.WriteLine("Beginning update.");


        }
    }
}
