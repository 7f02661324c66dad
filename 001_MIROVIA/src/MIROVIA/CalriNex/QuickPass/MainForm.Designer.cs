namespace MIROVIA.CalriNex.QuickPass
{
    partial class MainForm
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
            this.btnQQLogin = new System.Windows.Forms.Button();
            this.btnMySpace = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnQQLogin
            // 
            this.btnQQLogin.Location = new System.Drawing.Point(23, 20);
            this.btnQQLogin.Name = "btnQQLogin";
            this.btnQQLogin.Size = new System.Drawing.Size(90, 30);
            this.btnQQLogin.TabIndex = 0;
            this.btnQQLogin.Text = "QQ登录";
            this.btnQQLogin.UseVisualStyleBackColor = true;
            this.btnQQLogin.Click += new System.EventHandler(this.btnQQLogin_Click);
            // 
            // btnMySpace
            // 
            this.btnMySpace.Location = new System.Drawing.Point(123, 20);
            this.btnMySpace.Name = "btnMySpace";
            this.btnMySpace.Size = new System.Drawing.Size(90, 30);
            this.btnMySpace.TabIndex = 1;
            this.btnMySpace.Text = "用户空间";
            this.btnMySpace.UseVisualStyleBackColor = true;
            this.btnMySpace.Click += new System.EventHandler(this.btnMySpace_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(223, 20);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(90, 30);
            this.btnUpload.TabIndex = 2;
            this.btnUpload.Text = "上传";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 70);
            this.Controls.Add(this.btnQQLogin);
            this.Controls.Add(this.btnMySpace);
            this.Controls.Add(this.btnUpload);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuickPass";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnQQLogin;
        private System.Windows.Forms.Button btnMySpace;
        private System.Windows.Forms.Button btnUpload;
    }
}
