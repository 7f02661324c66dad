/*
 * Shows the signed-in user's server storage as a browsable folder list, a local list of downloaded
 * files, and download and upload actions. GetSpaceContent posts the online id and a folder id to
 * the server, parses the JSON reply, and fills SpacelistView with folders first and then files,
 * keeping each JSON object in the item's Tag. Double-clicking a folder opens it and pushes its
 * parent id onto PreParentIdList, and Back pops that list, so the list works as a navigation
 * stack. Downloads are saved to a folder the user picks and recorded through DBManager. Any tab
 * change rebuilds the download list from those records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace MIROVIA.CalriNex.QuickPass
{
    public partial class MySpaceForm : Form
    {
        /// <summary>
        /// Read once when the form is created, so this form keeps the same online id even if
        /// LoginUserGlobal.OnlineId changes later.
        /// </summary>
        string CurOnlineId = LoginUserGlobal.OnlineId;
        /// <summary>
        /// Parent ids to return to, newest last. For example, going from the root "0" into folder A
        /// and then into B (parent A) gives ["0", "A"], and Back then loads "A" and removes it.
        /// </summary>
        List<string> PreParentIdList = new List<string>();
        public MySpaceForm()
        {
            InitializeComponent();
        }

        private void MySpaceForm_Load(object sender, EventArgs e)
        {
            // The view is set to LargeIcon here, so icons come from imageList1 through
            // LargeImageList. The item code relies on index 0 being the folder icon.
            SpacelistView.View = View.LargeIcon;
            SpacelistView.LargeImageList = imageList1;
            SpaceDownlistView.LargeImageList = imageList1;
            // Repainting is paused while the root listing is added. "0" is the parent id used for
            // the top level.
            SpacelistView.BeginUpdate();
            
            GetSpaceContent("0");
            
            SpacelistView.EndUpdate();
        }
    
        private void CreateViewItemOne()
        {
            
            this.SpacelistView.Columns.Add("文件名", 100, HorizontalAlignment.Left);
            this.SpacelistView.Columns.Add("大小", 100, HorizontalAlignment.Left);
            this.SpacelistView.Columns.Add("修改时间", 100, HorizontalAlignment.Left);
        }

        private void GetSpaceContent(string parentId)
        {
            // Items are cleared before the request, so a failed request leaves the list empty
            // rather than showing the previous folder.
            SpacelistView.Items.Clear();
            //获取内容
            string url = Utility.GetServerPath() + "space/getFolderContent";
            // Both values are percent-escaped for the form body, and a null value is sent as an
            // empty value.
            string strParam = string.Format("online_id={0}&parent_folder_id={1}",
                Uri.EscapeDataString(CurOnlineId ?? string.Empty),
                Uri.EscapeDataString(parentId ?? string.Empty));
            string result = PostData.HttpPost(url, strParam);
            UserSpaceJson json = JsonHelper.ParseFromJson<UserSpaceJson>(result);
            // Only ResponseFlag "0" is treated as success. Any other value shows FailureMsg and
            // adds nothing.
            if (json.ResponseFlag == "0")
            {
                List<SpaceFoldersJson> folderList = json.folders;
                if (folderList != null)
                {
                    this.ShowFolders(folderList);
                }
                List<SpaceFilesJson> fileList = json.files;
                if (fileList != null)
                {
                    this.ShowFiles(fileList,SpacelistView);
                }
            }
            else
            {
                MessageBox.Show(json.FailureMsg);
                return;
            }
        }

        /// <summary>
        /// Every folder gets image index 0. The double-click, right-click and download handlers use
        /// that index to tell folders from files.
        /// </summary>
        private void ShowFolders(List<SpaceFoldersJson> folderList)
        {
            foreach (SpaceFoldersJson item in folderList)
            {

                ListViewItem lvi = new ListViewItem();
                lvi.ImageIndex = 0;
                lvi.Text = item.name;
                lvi.Tag = item;
                this.SpacelistView.Items.Add(lvi);
            }
        }
        /// <summary>
        /// Used for both the space list and the download list. The type is matched exactly and
        /// case-sensitively: "dwg" gives 6, while "DWG" or an unknown type gives 9. No file gets
        /// index 0, so a file is never taken for a folder.
        /// </summary>
        private void ShowFiles(List<SpaceFilesJson> filesList,ListView listView)
        {
            foreach (SpaceFilesJson item in filesList)
            {

                ListViewItem lvi = new ListViewItem();
                #region 
                if (item.type == "svl")
                {
                    lvi.ImageIndex = 1;
                }
                else if (item.type == "svp")
                {
                    lvi.ImageIndex = 2;
                }
                else if (item.type == "stl")
                {
                    lvi.ImageIndex = 3;
                }
                else if(item.type == "obj")
                {
                    lvi.ImageIndex = 4;
                }
                else if (item.type == "step")
                {
                    lvi.ImageIndex = 5;
                }
                else if(item.type == "dwg")
                {
                    lvi.ImageIndex = 6;
                }
                else if(item.type == "dxf")
                {
                    lvi.ImageIndex = 7;
                }
                else
                {
                    lvi.ImageIndex = 9;
                    
                }
                #endregion
                lvi.Text = item.name;
                lvi.Tag = item;
                listView.Items.Add(lvi);
            }
        }
        private void createHeader()
        {
            ColumnHeader header;

            header = new ColumnHeader();
            header.Text = "文件名";
            this.SpacelistView.Columns.Add(header);

            header = new ColumnHeader();
            header.Text = "大小";
            this.SpacelistView.Columns.Add(header);

            header = new ColumnHeader();
            header.Text = "修改日期";
            this.SpacelistView.Columns.Add(header);

        }

        /// <summary>
        /// The selected folder's own parent id is pushed after its content is loaded, so Back
        /// returns to the listing that contained it.
        /// </summary>
        private void SpacelistView_DoubleClick(object sender, EventArgs e)
        {

            ListView listView = (ListView)sender;

            if (listView.SelectedItems[0].ImageIndex == 0)
            {
                SpaceFoldersJson oFolderJson = (SpaceFoldersJson)listView.SelectedItems[0].Tag;
                GetSpaceContent(oFolderJson.id);
                PreParentIdList.Add(oFolderJson.parent);
            }
        }

        /// <summary>
        /// Nothing happens when the stack is empty. Otherwise the newest id is loaded first and
        /// then removed.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            int count = PreParentIdList.Count;
            if (count == 0)
                return;
            GetSpaceContent(PreParentIdList[count - 1]);
            PreParentIdList.RemoveAt(count - 1);
        }

        /// <summary>
        /// The menu opens only on a right-click while the first selected item is a file, not a
        /// folder.
        /// </summary>
        private void SpacelistView_MouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                if(SpacelistView.SelectedItems.Count >0)
                {
                    if (SpacelistView.SelectedItems[0].ImageIndex != 0)
                    {
                        contextMenuStrip1.Show(SpacelistView, e.Location);
                    }
                }
            }
        }

        private void DownloadMenuItem_Click(object sender, EventArgs e)
        {
            SpacelistView.MultiSelect = false;

            var fileJson = (SpaceFilesJson)SpacelistView.SelectedItems[0].Tag;
            string folderPath = "";
            string file = "";
            if (SpacelistView.SelectedItems[0].ImageIndex == 0)
                return;
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "请选择下载路径";
            // If the dialog is cancelled, folderPath and file stay empty, and the check below
            // skips the download.
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                // A backslash is appended so that Down receives a directory path ending in a
                // separator.
                folderPath = folderDialog.SelectedPath + @"\";
                file = fileJson.file;
            } 
            HttpDownloader downloader = new HttpDownloader();
            if (!string.IsNullOrEmpty(folderPath) && !string.IsNullOrEmpty(file))
            {
                string err = downloader.Down(file, folderPath);
                // An empty error string from Down means success. Only then is the download
                // recorded in the local database.
                if (string.IsNullOrEmpty(err))
                {
                    DBManager dbManager = new DBManager();
                    // The success message appears only when AddSpaceDownload returns an empty
                    // string. Any other return value shows nothing.
                    if (dbManager.AddSpaceDownload(CurOnlineId, fileJson).Equals(string.Empty))
                    {
                        MessageBox.Show("下载成功！");
                        return;
                    }
                }
                else
                {

                    MessageBox.Show(err, "下载失败");
                }
            }
        }
        public void AddDownFileDB()
        {
            
        }
        /// <summary>
        /// Sends a GET request with a 2-second timeout and the given user agent, and returns the
        /// body decoded as UTF-8. The using blocks dispose the response and reader even if reading
        /// throws. GetResponse throws a WebException on a timeout or an error status.
        /// </summary>
        static public string CreateGetHttp(string url,string userAgent)
        {
            System.Net.HttpWebRequest request = System.Net.WebRequest.Create(url) as System.Net.HttpWebRequest;
            request.Timeout = 2000;
            request.Method = "GET";
            request.UserAgent = userAgent;
            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
            using (System.IO.StreamReader loStreamReader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return loStreamReader.ReadToEnd();
            }
        }

        private void SpaceDownlistView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every tab change. ListView.Clear removes columns as well as items, and the list
        /// is then refilled from the database records for this online id, using the same icons as
        /// the space list.
        /// </summary>
        private void UserSpacetab_SelectedIndexChanged(object sender, EventArgs e)
        {
            SpaceDownlistView.Clear();
            DBManager db = new DBManager();
            List<SpaceFilesJson> filesList = db.GetSpaceDownloadList(CurOnlineId);
            ShowFiles(filesList, SpaceDownlistView);
        }

        /// <summary>
        /// Show is not modal, so this form stays usable while the upload form is open.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            SpaceUploadForm mySpaceUploadForm = new SpaceUploadForm();
            mySpaceUploadForm.Show();
        }
    }
}
