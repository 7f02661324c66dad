/*
 * Downloads a URL into a folder and reports the outcome as text: empty on success, the exception
 * message otherwise.
 */
using System;
using System.IO;
using System.Net;

namespace MIROVIA.CalriNex.QuickPass
{
    public class HttpDownloader
    {
        /// <summary>
        /// 把文件地址下载到文件夹中，文件名取地址中的文件名。成功返回空字符串，否则返回错误信息。
        /// </summary>
        public string Down(string file, string folderPath)
        {
            try
            {
                Uri uri = new Uri(file);
                // For a path ending in /docs/a%20b.zip, the last segment is a%20b.zip, and the
                // file is saved as "a b.zip".
                string name = Uri.UnescapeDataString(uri.Segments[uri.Segments.Length - 1]);
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(uri, Path.Combine(folderPath, name));
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
