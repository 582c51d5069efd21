/*
 * Downloads a plain-text release list from the URL in the VersionListUrl setting and turns it into
 * release dates, newest first. InternetChecker does a full download only as a connectivity test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

namespace F4_PRO
{
    // A release on the vendor's release list (setting VersionListUrl): plain text, one release date per line, yyyy-MM-dd.
    public class VersChecker
    {
        public DateTime DataReles { get; set; }

        /// <summary>
        /// Only web and I/O errors become false; any other exception, such as a malformed URL,
        /// still reaches the caller.
        /// </summary>
        public static bool InternetChecker()
        {
            try
            {
                ReadList();
                return true;
            }
            catch (WebException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public static List<VersChecker> VersionReturner()
        {
            List<VersChecker> releases = new List<VersChecker>();
            // Splits on '\n' and trims each line, so CRLF text works and blank lines are skipped.
            foreach (string line in ReadList().Split('\n'))
            {
                if (line.Trim() != "")
                {
                    // ParseExact throws on any line not in that exact format, so one bad line
                    // fails the whole list.
                    releases.Add(new VersChecker { DataReles = DateTime.ParseExact(line.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture) });
                }
            }
            // Comparing b to a sorts in descending order, so index 0 is the latest release.
            releases.Sort((a, b) => b.DataReles.CompareTo(a.DataReles));
            return releases;
        }

        private static string ReadList()
        {
            WebRequest request = WebRequest.Create(Properties.Settings.Default.VersionListUrl);
            // Limits the wait for GetResponse to 5000 milliseconds.
            request.Timeout = 5000;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
