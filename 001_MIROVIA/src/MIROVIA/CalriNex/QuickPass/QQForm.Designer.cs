namespace MIROVIA.CalriNex.QuickPass
{
    partial class QQForm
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
            this.webBrowser_QQ = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser_QQ
            // 
            this.webBrowser_QQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser_QQ.Location = new System.Drawing.Point(0, 0);
            this.webBrowser_QQ.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_QQ.Name = "webBrowser_QQ";
            this.webBrowser_QQ.Size = new System.Drawing.Size(469, 443);
            this.webBrowser_QQ.TabIndex = 0;
            this.webBrowser_QQ.Url = new System.Uri("https://graph.qq.com/oauth2.0/authorize?response_type=token&client_id=YOUR_QQ_APP_ID&redirect_uri=http%3a%2f%2fmodels.example&scope=get_user_info", System.UriKind.Absolute);
            this.webBrowser_QQ.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_QQ_Navigating);
            this.webBrowser_QQ.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_QQ_DocumentCompleted);
            this.webBrowser_QQ.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_QQ_Navigated);
            // 
            // QQForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 443);
            this.Controls.Add(this.webBrowser_QQ);
            this.Name = "QQForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QQ登录";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.WebBrowser webBrowser_QQ;
    }
}
