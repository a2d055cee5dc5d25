using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Linq;

namespace update_test
{
    class AutoUpdate
    {
        private static string remoteVersionURL = Environment.GetEnvironmentVariable("REMOTE_VERSION_URL") ?? "https://raw.githubusercontent.com/sample-owner/console_update/main/version";

        public static void Update()
        {
            //WebClient instance to retrieve text response
            WebClient client = new WebClient();

            Console.WriteLine("Checking for updates...");

            //Try to access the raw text of the remote version file at GitHub
            // A failed download throws here, and nothing in this method catches it.
            string versionText;
            using (client)
                versionText = client.DownloadString(remoteVersionURL).Trim();

            // Using regex split the raw text into tokens, using 1 or more white spaces as the identifier.
            string[] tokens = Regex.Split(versionText, @"\s+");

            // Get the executable's remote URL from the first token and the expected hash from the second.
            string remoteURL = tokens[0];
            // Text with fewer than two tokens makes this index throw, so the file must hold the
            // URL and the hash.
            string expectedHash = tokens[1];

            // Get the executabe file's version information
            Version localVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Console.WriteLine("Versiune Assembly: " + localVersion.ToString());
            // The remote file holds no version number, so if the running executable's hash
            // does not equal the expected hash proceed with the update.
            string localHash;
            using (SHA256 sha = SHA256.Create())
                localHash = string.Concat(sha.ComputeHash(System.IO.File.ReadAllBytes(System.Reflection.Assembly.GetExecutingAssembly().Location)).Select(b => b.ToString("x2")));
            if (!localHash.Equals(expectedHash, StringComparison.OrdinalIgnoreCase))
            {
                PerformUpdate(remoteURL, expectedHash);

            }
        }
        /// <summary>
        /// Downloads the executable from remoteUrl and, if its SHA-256 matches expectedHash, replaces the running one.
        /// </summary>
        private static void PerformUpdate(string remoteUrl, string expectedHash)
        {
            Console.WriteLine("Beginning update.");

            byte[] data;
            using (WebClient client = new WebClient())
                data = client.DownloadData(remoteUrl);
            string hash;
            using (SHA256 sha = SHA256.Create())
                hash = string.Concat(sha.ComputeHash(data).Select(b => b.ToString("x2")));
            if (!hash.Equals(expectedHash, StringComparison.OrdinalIgnoreCase))
            {
                Console.WriteLine("Hash does not match, update cancelled.");
                return;
            }

            string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            System.IO.File.Delete(exePath + ".old");
            System.IO.File.Move(exePath, exePath + ".old");
            System.IO.File.WriteAllBytes(exePath, data);
            Console.WriteLine("Update done, please restart the program.");
        }
    }
}
