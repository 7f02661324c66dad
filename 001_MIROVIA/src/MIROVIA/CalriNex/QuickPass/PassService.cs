/*
 * Sends a PassModel to the server as a multipart upload through HttpUploader. The name and
 * description fields are always set. The preview image and the model file are each read fully into
 * memory and attached only when their path is non-empty, under the bare file name. An "OK" reply
 * fills in model.Id, and any other reply or a failed upload throws.
 */
using System;
using System.IO;

namespace MIROVIA.CalriNex.QuickPass
{
    public class PassService
    {
        public static void Upload(PassModel model)
        {
            HttpUploader up = new HttpUploader();
            up.SetFieldValue("name", model.Name);//模型名称
            up.SetFieldValue("description", model.Description);//模型描述
            if (!string.IsNullOrEmpty(model.ImagePath))
            {
                // The buffer is sized to the whole file, and the stream is closed before the next
                // file is opened.
                FileStream fs = new FileStream(model.ImagePath, FileMode.Open, FileAccess.Read);
                byte[] imgbuf = new Byte[fs.Length];
                fs.Read(imgbuf, 0, imgbuf.Length);
                fs.Close(); fs.Dispose();
                up.SetFieldValue("upimage", new FileInfo(model.ImagePath).Name, "application/octet-stream", imgbuf);//设置预览图
            }
            if (!string.IsNullOrEmpty(model.FileName))
            {
                FileStream fs = new FileStream(model.FileName, FileMode.Open, FileAccess.Read);
                byte[] modelbuf = new Byte[fs.Length];
                fs.Read(modelbuf, 0, modelbuf.Length);
                fs.Close(); fs.Dispose();
                up.SetFieldValue("modelfile", new FileInfo(model.FileName).Name, "application/octet-stream", modelbuf);//设置模型文件
            }
            string res;
            if (up.Upload(Utility.GetServerPath() + "quickpass/upload", out res))
            {
                // Substring(3) skips "OK" plus one separator character, so a reply of "OK:abc"
                // gives Id "abc".
                if (res.StartsWith("OK"))
                {
                    model.Id = res.Substring(3);
                }
                else
                {
                    throw new Exception(res);
                }
            }
            else
            {
                // On a failed upload, the text that Upload put in res becomes the exception
                // message.
                throw new Exception(res);
            }
        }

        public static PassModel GetModel(string modelid)
        {
            return new PassModel();
        }
    }
}
