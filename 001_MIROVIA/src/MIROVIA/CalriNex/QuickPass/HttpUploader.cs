/*
 * Builds a multipart/form-data body in memory and posts it. Callers add text parts or file parts
 * with the two SetFieldValue overloads, and each part opens with the shared boundary. Upload is
 * called last: it appends the closing boundary and sends the whole buffer with WebClient.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace MIROVIA.CalriNex.QuickPass
{
    /// <summary>
    /// 以multipart/form-data方式上传字段和文件。
    /// </summary>
    public class HttpUploader
    {
        /// <summary>
        /// Fixed once per instance from the clock ticks in hex, so every part and the Content-Type
        /// header carry the same value.
        /// </summary>
        private readonly string boundary = "----QuickPass" + DateTime.Now.Ticks.ToString("x");
        private readonly MemoryStream body = new MemoryStream();

        public void SetFieldValue(string name, string value)
        {
            Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + value + "\r\n");
        }

        public void SetFieldValue(string name, string fileName, string contentType, byte[] bytes)
        {
            Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"; filename=\"" + fileName + "\"\r\nContent-Type: " + contentType + "\r\n\r\n");
            // File bytes go in raw, between the part header and the trailing CRLF.
            body.Write(bytes, 0, bytes.Length);
            Write("\r\n");
        }

        /// <summary>
        /// 成功时返回true和响应内容，失败时返回false和错误信息。
        /// </summary>
        public bool Upload(string url, out string res)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
                    // The closing boundary has to follow every part, so only parts added before
                    // this call are in the request.
                    Write("--" + boundary + "--\r\n");
                    res = Encoding.UTF8.GetString(client.UploadData(url, "POST", body.ToArray()));
                }
                return true;
            }
            catch (Exception ex)
            {
                res = ex.Message;
                return false;
            }
        }

        private void Write(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            body.Write(bytes, 0, bytes.Length);
        }
    }
}
