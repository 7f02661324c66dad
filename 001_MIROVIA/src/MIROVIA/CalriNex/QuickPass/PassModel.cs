/*
 * PassModel carries one model's data: local file and preview paths, descriptive text, creator,
 * state, expiry, upload progress, and QR code text and images. PassModelManager declares get,
 * list, save and delete operations for these models by id.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MIROVIA.CalriNex.QuickPass
{
    /// <summary>
    /// PassService.Upload reads Name, Description, ImagePath and FileName from this object and
    /// writes the server-assigned Id back into it.
    /// </summary>
    public class PassModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }

        public string ImagePath { get; set; }

        public string CreaterId { get; set; }

        public string CreaterName { get; set; }

        public string CreateTime { get; set; }

        public int State { get; set; }


        public string QRCodeStr { get; set; }

        public string Description { get; set; }

        public int ExpirationTime { get; set; }

        public int UploadPercent { get; set; }

        public Image thumbnailImg{get;set;}

        public Image QRCodeImg {get;set;}
    }

    public class PassModelManager
    {
        public PassModel Get(string modelid)
        {
            return new PassModel();
        }
        public IEnumerable<PassModel> List()
        {
            return new List<PassModel>();
        }
        public void Save(PassModel model)
        {
        }
        public void Delete(string modelid)
        {
        }
    }
}
