namespace MIROVIA.CalriNex.QuickPass
{
    partial class MySpaceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MySpaceForm));
            this.btnBack = new System.Windows.Forms.Button();
            this.UserSpacetab = new System.Windows.Forms.TabControl();
            this.SpacePage = new System.Windows.Forms.TabPage();
            this.SpacelistView = new System.Windows.Forms.ListView();
            this.DownLoadPage = new System.Windows.Forms.TabPage();
            this.SpaceDownlistView = new System.Windows.Forms.ListView();
            this.UpLoadPage = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DownloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUpload = new System.Windows.Forms.Button();
            this.SpaceUplistView = new System.Windows.Forms.ListView();
            this.UserSpacetab.SuspendLayout();
            this.SpacePage.SuspendLayout();
            this.DownLoadPage.SuspendLayout();
            this.UpLoadPage.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(23, 13);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "后退";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // UserSpacetab
            // 
            this.UserSpacetab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserSpacetab.Controls.Add(this.SpacePage);
            this.UserSpacetab.Controls.Add(this.DownLoadPage);
            this.UserSpacetab.Controls.Add(this.UpLoadPage);
            this.UserSpacetab.Location = new System.Drawing.Point(8, 42);
            this.UserSpacetab.Name = "UserSpacetab";
            this.UserSpacetab.SelectedIndex = 0;
            this.UserSpacetab.Size = new System.Drawing.Size(470, 385);
            this.UserSpacetab.TabIndex = 3;
            this.UserSpacetab.SelectedIndexChanged += new System.EventHandler(this.UserSpacetab_SelectedIndexChanged);
            // 
            // SpacePage
            // 
            this.SpacePage.Controls.Add(this.SpacelistView);
            this.SpacePage.Location = new System.Drawing.Point(4, 22);
            this.SpacePage.Name = "SpacePage";
            this.SpacePage.Padding = new System.Windows.Forms.Padding(3);
            this.SpacePage.Size = new System.Drawing.Size(462, 359);
            this.SpacePage.TabIndex = 0;
            this.SpacePage.Text = "用户空间";
            this.SpacePage.UseVisualStyleBackColor = true;
            // 
            // SpacelistView
            // 
            this.SpacelistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpacelistView.Location = new System.Drawing.Point(3, 3);
            this.SpacelistView.Name = "SpacelistView";
            this.SpacelistView.Size = new System.Drawing.Size(456, 353);
            this.SpacelistView.TabIndex = 1;
            this.SpacelistView.UseCompatibleStateImageBehavior = false;
            this.SpacelistView.View = System.Windows.Forms.View.SmallIcon;
            this.SpacelistView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SpacelistView_MouseClick);
            this.SpacelistView.DoubleClick += new System.EventHandler(this.SpacelistView_DoubleClick);
            // 
            // DownLoadPage
            // 
            this.DownLoadPage.Controls.Add(this.SpaceDownlistView);
            this.DownLoadPage.Location = new System.Drawing.Point(4, 22);
            this.DownLoadPage.Name = "DownLoadPage";
            this.DownLoadPage.Padding = new System.Windows.Forms.Padding(3);
            this.DownLoadPage.Size = new System.Drawing.Size(462, 359);
            this.DownLoadPage.TabIndex = 1;
            this.DownLoadPage.Text = "下载列表";
            this.DownLoadPage.UseVisualStyleBackColor = true;
            // 
            // SpaceDownlistView
            // 
            this.SpaceDownlistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpaceDownlistView.Location = new System.Drawing.Point(3, 3);
            this.SpaceDownlistView.Name = "SpaceDownlistView";
            this.SpaceDownlistView.Size = new System.Drawing.Size(456, 353);
            this.SpaceDownlistView.TabIndex = 0;
            this.SpaceDownlistView.UseCompatibleStateImageBehavior = false;
            this.SpaceDownlistView.SelectedIndexChanged += new System.EventHandler(this.SpaceDownlistView_SelectedIndexChanged);
            // 
            // UpLoadPage
            // 
            this.UpLoadPage.Controls.Add(this.SpaceUplistView);
            this.UpLoadPage.Location = new System.Drawing.Point(4, 22);
            this.UpLoadPage.Name = "UpLoadPage";
            this.UpLoadPage.Padding = new System.Windows.Forms.Padding(3);
            this.UpLoadPage.Size = new System.Drawing.Size(462, 359);
            this.UpLoadPage.TabIndex = 2;
            this.UpLoadPage.Text = "上传列表";
            this.UpLoadPage.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "FolderType.png");
            this.imageList1.Images.SetKeyName(1, "VsdType.png");
            this.imageList1.Images.SetKeyName(2, "ExeType.png");
            this.imageList1.Images.SetKeyName(3, "ImgType.png");
            this.imageList1.Images.SetKeyName(4, "MusicType.png");
            this.imageList1.Images.SetKeyName(5, "PdfType.png");
            this.imageList1.Images.SetKeyName(6, "PptType.png");
            this.imageList1.Images.SetKeyName(7, "TorrentType.png");
            this.imageList1.Images.SetKeyName(8, "TxtType.png");
            this.imageList1.Images.SetKeyName(9, "OtherType.png");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DownloadMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // DownloadMenuItem
            // 
            this.DownloadMenuItem.Name = "DownloadMenuItem";
            this.DownloadMenuItem.Size = new System.Drawing.Size(100, 22);
            this.DownloadMenuItem.Text = "下载";
            this.DownloadMenuItem.Click += new System.EventHandler(this.DownloadMenuItem_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(132, 13);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 4;
            this.btnUpload.Text = "上传";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // SpaceUplistView
            // 
            this.SpaceUplistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpaceUplistView.Location = new System.Drawing.Point(3, 3);
            this.SpaceUplistView.Name = "SpaceUplistView";
            this.SpaceUplistView.Size = new System.Drawing.Size(456, 353);
            this.SpaceUplistView.TabIndex = 0;
            this.SpaceUplistView.UseCompatibleStateImageBehavior = false;
            // 
            // MySpaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 439);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.UserSpacetab);
            this.Name = "MySpaceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户空间";
            this.Load += new System.EventHandler(this.MySpaceForm_Load);
            this.UserSpacetab.ResumeLayout(false);
            this.SpacePage.ResumeLayout(false);
            this.DownLoadPage.ResumeLayout(false);
            this.UpLoadPage.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.TabControl UserSpacetab;
        private System.Windows.Forms.TabPage SpacePage;
        private System.Windows.Forms.ListView SpacelistView;
        private System.Windows.Forms.TabPage DownLoadPage;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem DownloadMenuItem;
        private System.Windows.Forms.TabPage UpLoadPage;
        private System.Windows.Forms.ListView SpaceDownlistView;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.ListView SpaceUplistView;
    }
}
