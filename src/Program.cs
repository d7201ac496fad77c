/*
 * Rewrites the launch link given as the first argument so the part after "%7C" in its "&s=" value
 * becomes a local address on port 9000. It then starts client_real.exe from the Client subfolder
 * with that link, copying the executable there first if it is absent.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace collectHandler
{
    class Program
    {
        /// <summary>
        /// Parent of the folder holding the running assembly; for an assembly in C:\App\bin it
        /// gives C:\App.
        /// </summary>
        public static string ClientDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Directory.GetParent(Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path))).ToString();
            }
        }
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Environment.Exit(1);
            }
            var link = args[0];
            // Group 1 is the text between "&s=" and the last "%7C" (an encoded "|") before
            // "&chatS"; group 2 is dropped.
            var match = Regex.Match(link, "&s=(.*)%7C(.*)&chatS", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                var urlValue = match.Groups[1].Value.Trim();
                var newReplace = String.Format("{0}%7C{1}", urlValue.Replace("live", ""), "http%3A%2F%2F127.0.0.1%3A9000%2F" + urlValue);
                link = link.Replace(match.Groups[0].Value, String.Format("&s={0}&chatS", newReplace));
            }
            if(!File.Exists(String.Format("{0}/Client/client_real.exe", ClientDirectory)))
            {
                File.Copy(String.Format("{0}/client_real.exe", ClientDirectory), String.Format("{0}/Client/client_real.exe", ClientDirectory));
            }
            Process.Start(String.Format("{0}/Client/client_real.exe", ClientDirectory), new[] { link });
        }
    }
}
