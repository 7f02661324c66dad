/*
 * Lets the user pick a local file and post it as a multipart upload to the server's
 * space/uploadFile address. The outcome is shown in lblResult.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MIROVIA.CalriNex.QuickPass
{
    /// <summary>
    /// 上传文件到当前用户空间的根目录。
    /// </summary>
    public partial class SpaceUploadForm : Form
    {
        public SpaceUploadForm()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = dialog.FileName;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // A missing or empty path stops here, before any network work.
            if (!File.Exists(txtFile.Text))
            {
                lblResult.Text = "请选择文件";
                return;
            }
            HttpUploader up = new HttpUploader();
            // A null OnlineId is sent as an empty field instead of failing.
            up.SetFieldValue("online_id", LoginUserGlobal.OnlineId ?? string.Empty);
            up.SetFieldValue("folder_id", "0");
            up.SetFieldValue("file", Path.GetFileName(txtFile.Text), "application/octet-stream", File.ReadAllBytes(txtFile.Text));
            string res;
            if (!up.Upload(Utility.GetServerPath() + "space/uploadFile", out res))
            {
                lblResult.Text = res;
                return;
            }
            // Transport errors were already shown above. Here the reply is parsed, and any
            // ResponseFlag other than "0" shows the server's FailureMsg.
            ResponseJson json = JsonHelper.ParseFromJson<ResponseJson>(res);
            lblResult.Text = json.ResponseFlag == "0" ? "上传成功！" : json.FailureMsg;
        }
    }
}
