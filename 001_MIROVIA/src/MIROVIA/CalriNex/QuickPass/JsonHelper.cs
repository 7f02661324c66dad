/*
 * Holds the small HTTP and JSON helpers the QuickPass forms use, plus the classes for server
 * replies. GetJson and PostData.HttpPost fetch text through WebClient as UTF-8. ParseFromJson maps
 * that text onto one of the classes below with DataContractJsonSerializer. ResponseJson carries
 * the ResponseFlag/FailureMsg pair that derived replies share, and SpaceUploadForm treats a flag
 * of "0" as success.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;

namespace MIROVIA.CalriNex.QuickPass
{
    public static class JsonHelper
    {
        /// <summary>
        /// The text is encoded as UTF-8 before reading. Without data-contract attributes, the
        /// serializer matches JSON keys to public property names exactly, so lowercase names such
        /// as onlineid must match the server's keys.
        /// </summary>
        public static T ParseFromJson<T>(string json)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)serializer.ReadObject(ms);
            }
        }

        public static string GetJson(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }

    public static class PostData
    {
        /// <summary>
        /// 以表单方式POST参数，返回响应内容。
        /// </summary>
        public static string HttpPost(string url, string param)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(url, "POST", param);
            }
        }
    }

    public class ResponseJson
    {
        public string ResponseFlag { get; set; }
        public string FailureMsg { get; set; }
    }

    public class LoginJson : ResponseJson
    {
        public string onlineid { get; set; }
    }

    public class QQCallBack
    {
        public string openid { get; set; }
    }

    public class QQUser
    {
        public string nickname { get; set; }
        public string figureurl { get; set; }
    }

    /// <summary>
    /// Lists the folders and files of a user space. SpaceFilesJson is also the row type that
    /// DBManager stores and returns.
    /// </summary>
    public class UserSpaceJson : ResponseJson
    {
        public List<SpaceFoldersJson> folders { get; set; }
        public List<SpaceFilesJson> files { get; set; }
    }

    public class SpaceFoldersJson
    {
        public string id { get; set; }
        public string name { get; set; }
        public string parent { get; set; }
    }

    public class SpaceFilesJson
    {
        public string id { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string file { get; set; }
    }
}
