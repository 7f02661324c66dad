/*
 * Collects a model's name, description, preview image path and file path, which the constructor
 * can prefill. On upload these values go to PassService.Upload as a PassModel.
 */
using System;
using System.Windows.Forms;

namespace MIROVIA.CalriNex.QuickPass
{
    /// <summary>
    /// 快传上传：模型名称、描述、预览图和模型文件。
    /// </summary>
    public partial class UploadForm : Form
    {
        public UploadForm(string name, string imagePath, string filePath, string description)
        {
            InitializeComponent();
            // Values go straight into the text boxes; MainForm passes empty strings.
            txtName.Text = name;
            txtImagePath.Text = imagePath;
            txtFilePath.Text = filePath;
            txtDescription.Text = description;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            SelectFile(txtImagePath);
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            SelectFile(txtFilePath);
        }

        /// <summary>
        /// Both browse buttons share this method. Cancelling the dialog leaves the box unchanged.
        /// </summary>
        private void SelectFile(TextBox textBox)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = dialog.FileName;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            PassModel model = new PassModel();
            model.Name = txtName.Text;
            model.Description = txtDescription.Text;
            model.ImagePath = txtImagePath.Text;
            model.FileName = txtFilePath.Text;
            // Any exception from PassService.Upload is shown as its message. On success, the label
            // shows model.Id as read after the call.
            try
            {
                PassService.Upload(model);
                lblResult.Text = "上传成功，模型编号：" + model.Id;
            }
            catch (Exception ex)
            {
                lblResult.Text = ex.Message;
            }
        }
    }
}
