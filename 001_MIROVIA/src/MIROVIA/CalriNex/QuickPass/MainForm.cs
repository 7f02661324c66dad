/*
 * The main window has three buttons, and each opens a new non-modal form: QQ login, user space, or
 * an UploadForm whose four fields start empty.
 */
using System;
using System.Windows.Forms;

namespace MIROVIA.CalriNex.QuickPass
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void btnQQLogin_Click(object sender, EventArgs e)
        {
            new QQForm().Show();
        }

        private void btnMySpace_Click(object sender, EventArgs e)
        {
            new MySpaceForm().Show();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            new UploadForm("", "", "", "").Show();
        }
    }
}
