using System;
using System.Collections.Generic;

using System.IO;

namespace Bentley.IsmRssLink
{
    /// <summary>
    /// Utilities for file manipulation
    /// </summary>
    static class FileUtils
    {
        /// <summary>
        /// Allows reading a text file from a path and returns its content has an array of strings
        /// </summary>
        /// <param name="path">Path value to read from</param>
        /// <returns>An array list of strings containing the content of the file or null if error</returns>
        public static List<String> ReadTextFile(String path)
        {
            TextReader reader = null;
            try
            {
                reader = new StreamReader(path);
                string blob = reader.ReadToEnd();

                // Splits on CRLF only; files with bare LF line ends come back as one line.
                return new List<string>(System.Text.RegularExpressions.Regex.Split(blob, "\r\n"));

            }
            catch { return null; }
            finally { if (reader != null) reader.Close(); }
        }

        /// <summary>
        /// Allows writing a text file given a path.
        /// </summary> 
        /// <param name="path">The path value to write to</param>
        /// <param name="data">An array list of strings containing data to write</param>
        public static void WriteTextFile(string path, List<string> data)
        {
            StreamWriter file = null;
            try
            {
                file = new StreamWriter(path);
                foreach (string line in data)
                {
                    file.WriteLine(line);
                }
            }
            catch { return; }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }
    }
}
