/*
 * Collects source files for conversion into a staging list that mirrors the list box, either
 * through a multi-select file dialog or by dragging files onto the window. An output folder and an
 * optional configuration string are chosen alongside, and the folder is saved to Options as soon
 * as it is picked. When begin is clicked, each staged task receives the folder and the
 * configuration string and is added to the main window's list view. The whole list is then handed
 * to the main window's convert service, and the window closes. Deleting entries removes them from
 * both lists so the two stay in step.
 */
namespace CalriNex.Converter
{
	using System.Windows;
	using System.Windows.Controls;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Input;
	using CalriNex.Convert.Tasks;
	/// <summary>
	///   NewTaskWindow.xaml 的交互逻辑
	/// </summary>
	public partial class NewTaskWindow : Window
	{
		private MainWindow mainWindow;
		/// <summary>
		/// Staging list kept in step with listBox.Items; buttonBegin_Click indexes it by the list
		/// box count, so every add and remove must touch both.
		/// </summary>
		List<ConvertTask> tmpList;
		
		/// <summary>
		/// Serialized configuration; while empty, the default configuration file is used, and it is
		/// set only after the config window marks its config as changed.
		/// </summary>
		private string strConfig;
		
		
		public NewTaskWindow(MainWindow mainWindow)
		{
			InitializeComponent();
			
			this.mainWindow = mainWindow;
			
			strConfig = "";
			
			tmpList = new List<ConvertTask>();
		}
		
		/// <summary>
		/// notify something changes
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		private void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void buttonOpenfolder_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			// The dialog opens at the last saved output folder, and a newly chosen folder is
			// written back to Options at once, not only on begin.
			folderBrowserDialog1.SelectedPath = Options.outputPath;
			
			System.Windows.Forms.DialogResult result = folderBrowserDialog1.ShowDialog();
			
			if (result == System.Windows.Forms.DialogResult.Cancel) {
				
			} else {
				var path = folderBrowserDialog1.SelectedPath.Trim();
				textBoxOutput.Text = path;
				Options.outputPath = path;
				Options.WriteOptions(Options.OutputPath, Options.outputPath);
				
			}
		}
		
		private void buttonAddfile_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
			fileDialog.Title = this.FindResource("selectfile").ToString();
			fileDialog.Filter = Options.openFilter;
			
			fileDialog.Multiselect = true;
			fileDialog.FileName = string.Empty;
			fileDialog.FilterIndex = 1;
			fileDialog.RestoreDirectory = true;
			
			fileDialog.DefaultExt = "zip";
			
			System.Windows.Forms.DialogResult result = fileDialog.ShowDialog();
			
			if (result == System.Windows.Forms.DialogResult.Cancel) {
				
			} else {
				var files = fileDialog.FileNames;
				var safes = fileDialog.SafeFileNames;
				
				// Files from the dialog are staged without the IsCadFile check that dropped files
				// go through.
				for (int i = 0; i < files.Length; i++) {
					ConvertTask item = new ConvertTask() {
						Name = "",
						FilePath = ""
					};
					
					item.FilePath = files[i];
					
					var fileInfo = new System.IO.FileInfo(item.FilePath);
					
					item.Name = fileInfo.Name;
					
					item.FileType = fileInfo.Extension;

					// A numeric extension is treated as a numbered copy, and the type comes from
					// the dot before it: "gear.prt.3" gives ".prt"; "gear.3" keeps ".3".
					if (StrIsInt(item.FileType)) {
						// Strip the numeric extension, then take the extension before it if one
						// exists.
						var tmp = item.Name.Substring(0, item.Name.LastIndexOf("."));
						if (tmp.Contains(".")) {
							item.FileType = tmp.Substring(tmp.LastIndexOf("."));
						}
					}
					
					// Size in megabytes with two decimals: 1,572,864 bytes / 1024 / 1024 = 1.5,
					// shown as "1.50M".
					item.FileSize = (Convert.ToDouble(fileInfo.Length) / 1024 / 1024).ToString("f2") + "M";
					
					this.listBox.Items.Add(item);
					
					tmpList.Add(item);
					
				}
				
			}
		}
		
		private void buttonConfig_Click(object sender, RoutedEventArgs e)
		{
			ConvertConfig config = new ConvertConfig();
			
			// With no edited configuration yet, start from the default file; otherwise reload the
			// earlier edit, so changes carry over when the config window is reopened.
			if (strConfig == null || strConfig == "") {
				config = ConvertConfigUtil.Load(config, Options.defaultConfigPath);
			} else {
				config = ConvertConfigUtil.LoadFromString(config, strConfig);
			}
			
			ConfigWindow configWin = new ConfigWindow(config);
			configWin.ShowInTaskbar = false;
			
			configWin.Owner = this;
			
			configWin.ShowDialog();
			
			// The check reads the same config object that ConfigWindow received, so an ID set to
			// this value there marks it to be serialized.
			if (config.ID == "changedcongifg") {
				strConfig = ConvertConfigUtil.ToString(config);
			}
		}
		
		private void buttonBegin_Click(object sender, RoutedEventArgs e)
		{
			var n = this.listBox.Items.Count;
			if (n == 0) {
				return;
			}
			// The text box value is saved even before it is checked to be an existing folder.
			Options.outputPath = this.textBoxOutput.Text;
			Options.WriteOptions(Options.OutputPath, Options.outputPath);
			if (!System.IO.Directory.Exists(Options.outputPath)) {
				MessageBox.Show(this.FindResource("nooutput").ToString(), this.FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
		
				return;
			}
			//the max number is 500
			if (n > 500) {
				// More than 500 files empties the whole staging list, not only the extra entries.
				MessageBox.Show(this.FindResource("notmore500").ToString(), this.FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
				this.listBox.Items.Clear();
				tmpList.Clear();
				return;
			}
			
			if (n > 0) {
				
				// Index i runs up to the list box count and reads tmpList, relying on both holding
				// the same items in the same order.
				for (int i = 0; i < n; i++) {
					tmpList[i].StrConfig = strConfig;
					tmpList[i].OutputPath = this.textBoxOutput.Text;
					mainWindow.listView.Items.Add(tmpList[i]);
				}
				
				mainWindow.convertService.AddTask(tmpList);
			}
			
			if (mainWindow.tabcontrolConvert.SelectedIndex != 0) {
				mainWindow.tabcontrolConvert.SelectedIndex = 0;
			}
			
			this.Close();
		}
		
		
		#region helper

		private void menuDelete_Click(object sender, RoutedEventArgs e)
		{
			var n = this.listBox.SelectedItems.Count;
			if (n > 0) {
				// Walk backwards because removing an item from Items also drops it from
				// SelectedItems, which would shift later indexes.
				for (int i = n - 1; i >= 0; i--) {
					var tmp = this.listBox.SelectedItems[i] as ConvertTask;
					this.listBox.Items.Remove(tmp);
					tmpList.Remove(tmp);
				}
			} else {
				MessageBox.Show(this.FindResource("notselected").ToString(), this.FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}
		
		
		//do sth when the window initial and load
		private void Window_Initialized(object sender, EventArgs e)
		{
		
			this.textBoxOutput.Text = Options.outputPath;
		}
		
	
		/// <summary>
		/// Returns true when the drag carries file paths, however many are accepted; each path is
		/// staged only if it exists and passes IsCadFile, and any other path raises its own
		/// warning.
		/// </summary>
		public bool getDropFile(Object sender, DragEventArgs e)
		{
			//check wherether it contains fileName
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				int fileCount = ((System.Array)e.Data.GetData(DataFormats.FileDrop)).Length;
				
				for (int i = 0; i < fileCount; i++) {
					ConvertTask item = new ConvertTask() {
						Name = "",
						FilePath = ""
					};
					
					item.FilePath = ((System.Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(i).ToString();
					
					var fileInfo = new System.IO.FileInfo(item.FilePath);
					
					item.Name = fileInfo.Name;
					item.FileType = fileInfo.Extension;

					if (StrIsInt(item.FileType)) {
						var tmp = item.Name.Substring(0, item.Name.LastIndexOf("."));
						if (tmp.Contains(".")) {
							item.FileType = tmp.Substring(tmp.LastIndexOf("."));
						}

					}
					
					// A dropped folder has no length and is rejected like any other non-CAD item.
					item.FileSize = fileInfo.Exists ? (Convert.ToDouble(fileInfo.Length) / 1024 / 1024).ToString("f2") + "M" : "";
					
					if (fileInfo.Exists && IsCadFile(item.FileType)) {
						this.listBox.Items.Add(item);
						tmpList.Add(item);
					} else {
						
						MessageBox.Show(item.Name + this.FindResource("notcad").ToString(), this.FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
					}
					
				}
				
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// Takes the patterns of the first filter entry by skipping four characters, cutting at the
		/// next "|" and splitting on ";", then matches case-insensitively by substring. For text
		/// "*.prt;*.asm|..." after those four characters, ".PRT" matches "*.prt". An empty type is
		/// contained in every pattern.
		/// </summary>
		private bool IsCadFile(string type)
		{
			var str = Options.openFilter;
			str = str.Substring(4);
			str = str.Substring(0, str.IndexOf("|"));
			var strArray = str.Split(';');
			foreach (var s in strArray) {
				if (s.ToLower().Contains(type.ToLower())) {
					return true;
				}
				
			}
			
			return false;
		}
		
		/// <summary>
		/// Drops the leading dot and tries int.Parse: ".3" gives true, ".prt" false, and null, ""
		/// or "." false.
		/// </summary>
		private bool StrIsInt(string str)
		{
			if (string.IsNullOrEmpty(str)) {
				return false;
			}
			str = str.Substring(1);
			try {
				int.Parse(str);
				return true;
			} catch {
				return false;
			}
		}
		#endregion
		
		#region  Events
		
		private void Window_Drop(object sender, DragEventArgs e)
		{
			// The result is ignored; rejected items have already been reported by getDropFile.
			getDropFile(sender, e);
		}
		
		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape closes the window without passing any staged tasks to the main window.
			if (e.Key == Key.Escape) {
				Close();
			}
		}
		#endregion
	}
}
