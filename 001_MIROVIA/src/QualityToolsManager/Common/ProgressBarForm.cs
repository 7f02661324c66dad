/*
 * Shows one shared progress window with an overall message, a bar and a percentage. Callers on any
 * thread send ProgressInfo updates to SetProgressInfo, which merges the non-null fields into
 * _CurPI and redraws through ShowInfo. The window closes only after an update with DoClose, and
 * then it resets and hides rather than disposing, so the same instance is reused.
 */
using System;
using System.Windows.Forms;

namespace QualityToolsManager.Common
{
	/// <summary>
	/// 正在处理窗口
	/// </summary>
    public class ProgressBarForm : Form
    {
		#region 属性
		/// <summary>
		/// Set only by a DoClose update; FormClosing checks it and clears it again after hiding.
		/// </summary>
		private bool EnableClosed = false;
		private static ProgressBarForm _Instance = null;
		public static ProgressBarForm Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new ProgressBarForm();
				}
				return _Instance;
			}
			set { _Instance = value; }
		}

		/// <summary>
		/// Holds the last accepted values, so an update may carry only the fields that changed.
		/// </summary>
		private ProgressInfo _CurPI = new ProgressInfo();
		#endregion

		#region 构造函数
		private ProgressBarForm()
		{
			InitializeComponent();
		}
		#endregion

		#region 方法
		private void ProgressForm_Load(object sender, EventArgs e)
		{
			this.pbTotal.Minimum = 0;
		}
		public delegate void SetProgressInfoDelegate(ProgressInfo pi);
		public void SetProgressInfo(ProgressInfo pi)
		{
			// Updates sent while the window is hidden are dropped, not queued.
			if (!this.Visible)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				// Re-runs this method on the UI thread and blocks until it finishes.
				this.Invoke(new SetProgressInfoDelegate(SetProgressInfo), pi);
				return;
			}
			lock (this)
			{
				if (pi.TotalCurTaskMsg != null && pi.TotalCurTaskMsg != this._CurPI.TotalCurTaskMsg)
				{
					this._CurPI.TotalCurTaskMsg = pi.TotalCurTaskMsg;
				}
				if (pi.TotalMaxValue != null && pi.TotalMaxValue != this._CurPI.TotalMaxValue)
				{
					this._CurPI.TotalMaxValue = pi.TotalMaxValue;
				}
				if (pi.TotalCurValue != null && pi.TotalCurValue != this._CurPI.TotalCurValue)
				{
					this._CurPI.TotalCurValue = pi.TotalCurValue;
				}
				ShowInfo();
				if (pi.DoClose)
				{
					this.EnableClosed = true;
					this.Close();
				}
			}
		}

		/// <summary>
		/// 表现ProgressInfo的信息
		/// </summary>
		private void ShowInfo()
		{
			//显示总体信息
			this.lbTotalMsg.Text = this._CurPI.TotalCurTaskMsg;
			if (this._CurPI.TotalMaxValue != null)
			{
				// Maximum is applied before Value so the new value is checked against the new
				// range, since a Value outside Minimum..Maximum throws.
				this.pbTotal.Maximum = (int)this._CurPI.TotalMaxValue;
			}
			if (this._CurPI.TotalCurValue != null)
			{
				this.pbTotal.Value = (int)this._CurPI.TotalCurValue;
			}
			// Integer percentage: Value 30 of Maximum 120 gives 3000 / 120 = 25%. A zero Maximum
			// leaves the old text.
			if (this.pbTotal.Maximum != 0)
			{
				this.lbTotalPercent.Text = (this.pbTotal.Value * 100 / this.pbTotal.Maximum).ToString() + "%";
			}
			Application.DoEvents();
		}

		private void ProgressBarForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Every close, including the user's, is cancelled; without DoClose the user only gets
			// a message.
			e.Cancel = true;
			if (!this.EnableClosed)
			{
				MessageBox.Show("当前状态下无法关闭窗体！");
				return;
			}
			// Runs while still visible, so the reset is applied and the next showing starts from
			// an empty bar.
			this.SetProgressInfo(new ProgressInfo("总体执行内容", 0, 0));
			this.Hide();
			this.EnableClosed = false;
		}
		#endregion
		#region Windows 窗体设计器生成的代码
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ProgressBar pbTotal;
		private System.Windows.Forms.Label lbTotalPercent;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbTotalMsg;
		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.pbTotal = new System.Windows.Forms.ProgressBar();
			this.lbTotalPercent = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lbTotalMsg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pbTotal
			// 
			this.pbTotal.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pbTotal.Location = new System.Drawing.Point(91, 17);
			this.pbTotal.Name = "pbTotal";
			this.pbTotal.Size = new System.Drawing.Size(198, 24);
			this.pbTotal.TabIndex = 0;
			// 
			// lbTotalPercent
			// 
			this.lbTotalPercent.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbTotalPercent.AutoSize = true;
			this.lbTotalPercent.Location = new System.Drawing.Point(295, 29);
			this.lbTotalPercent.Name = "lbTotalPercent";
			this.lbTotalPercent.Size = new System.Drawing.Size(41, 12);
			this.lbTotalPercent.TabIndex = 1;
			this.lbTotalPercent.Text = "百分比";
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(20, 29);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "总体进度：";
			// 
			// lbTotalMsg
			// 
			this.lbTotalMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbTotalMsg.AutoSize = true;
			this.lbTotalMsg.Location = new System.Drawing.Point(89, 53);
			this.lbTotalMsg.Name = "lbTotalMsg";
			this.lbTotalMsg.Size = new System.Drawing.Size(77, 12);
			this.lbTotalMsg.TabIndex = 3;
			this.lbTotalMsg.Text = "当前执行内容";
			// 
			// ProgressBarForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(363, 87);

			this.Controls.Add(this.lbTotalMsg);

			this.Controls.Add(this.label5);
			this.Controls.Add(this.lbTotalPercent);
			this.Controls.Add(this.pbTotal);

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ProgressBarForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "正在处理中……";
			this.Load += new System.EventHandler(this.ProgressForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressBarForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
