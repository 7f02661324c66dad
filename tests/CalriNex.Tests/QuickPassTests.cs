/*
 * Drives the QuickPass forms and helpers end to end against the test fixture, which provides a
 * logged-in online id, per-user space folders and a data folder. Most tests log in under their own
 * name first, so each one reads and writes its own space. Forms are shown and driven the way a
 * user would, by clicking buttons or calling handlers by name. Each test then checks visible
 * control text, files on disk or SQLite rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MIROVIA.CalriNex.QuickPass;
using QualityToolsManager.Common;
using Xunit;

namespace CalriNex.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another and share the injected fixture, which
    /// keeps the global login state and open forms from overlapping.
    /// </summary>
    [Collection("QuickPass")]
    public class QuickPassTests
    {
        private readonly QuickPassFixture fixture;

        public QuickPassTests(QuickPassFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void MainFormButtonsOpenTheirForms()
        {
            fixture.Login("start");
            MainForm main = new MainForm();
            main.Show();
            // Each click should leave its form open, so all three are checked together afterwards.
            foreach (string button in new[] { "btnQQLogin", "btnMySpace", "btnUpload" })
            {
                QuickPassFixture.Get<Button>(main, button).PerformClick();
            }
            // The open forms are copied to an array first, because closing a form while
            // enumerating Application.OpenForms would change that collection mid-loop.
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            Assert.Contains(open, f => f is QQForm);
            Assert.Contains(open, f => f is MySpaceForm);
            Assert.Contains(open, f => f is UploadForm);
            foreach (Form form in open)
            {
                form.Close();
            }
        }

        [Fact]
        public void LoginGivesOnlineIdAndRecordsUser()
        {
            Assert.False(string.IsNullOrEmpty(fixture.Login("login")));
            // A login post that has only type and device_type must be refused, with flag "1" and a
            // non-empty failure message.
            LoginJson refused = JsonHelper.ParseFromJson<LoginJson>(PostData.HttpPost(Utility.GetServerPath() + "login", "type=qq&device_type=PC"));
            Assert.Equal("1", refused.ResponseFlag);
            Assert.False(string.IsNullOrEmpty(refused.FailureMsg));

            new DBManager().AddUserInfo(new UserInfo { UserName = "张三", UserImage = "http://q/1.png", LoginTime = "2026-01-01 10:00:00", LoginType = "qq" });
            // The row is read back with a separate connection on the same database file, so the
            // check does not depend on DBManager's own read path.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Utility.GetDBFilePath()))
            {
                conn.Open();
                Assert.Equal("qq", new SqliteCommand("SELECT LoginType FROM UserInfo WHERE UserName = '张三'", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void SpaceListsFoldersAndFilesOpensFolderAndGoesBack()
        {
            fixture.Login("browse");
            string space = fixture.Space("browse");
            Directory.CreateDirectory(Path.Combine(space, "models"));
            Directory.CreateDirectory(Path.Combine(space, "docs"));
            File.WriteAllText(Path.Combine(space, "a.SVL"), "svl");
            File.WriteAllText(Path.Combine(space, "b.dwg"), "dwg");
            File.WriteAllText(Path.Combine(space, "c.zip"), "zip");
            File.WriteAllText(Path.Combine(space, "models", "gear.step"), "step");
            MySpaceForm form = new MySpaceForm();
            form.Show();
            ListView list = QuickPassFixture.Get<ListView>(form, "SpacelistView");
            // The expected order puts folders first, each group sorted by name, with image indexes
            // that depend on the file extension; the nested gear.step file must not appear at the
            // root.
            Assert.Equal(new[] { "docs:0", "models:0", "a.SVL:1", "b.dwg:6", "c.zip:9" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.ImageIndex));

            // Index 1 is "models" in the sorted list above, so the double-click opens that folder
            // and shows only its single file.
            list.Items[1].Selected = true;
            QuickPassFixture.Call(form, "SpacelistView_DoubleClick", list, EventArgs.Empty);
            Assert.Equal(new[] { "gear.step:5" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.ImageIndex));

            QuickPassFixture.Get<Button>(form, "btnBack").PerformClick();
            // After going back, the root's two folders and three files are listed again.
            Assert.Equal(5, list.Items.Count);
            form.Close();
        }

        [Fact]
        public void DownloadSavesFileAndDownloadListShowsIt()
        {
            string onlineId = fixture.Login("download");
            // The file name contains a space, so it also exercises the name passing through the
            // download URL and back to a local file.
            File.WriteAllText(Path.Combine(fixture.Space("download"), "part 1.stl"), "solid");
            // Folder id 0 asks for the space root; Single fails unless exactly one file is listed
            // there.
            UserSpaceJson content = JsonHelper.ParseFromJson<UserSpaceJson>(PostData.HttpPost(Utility.GetServerPath() + "space/getFolderContent", "online_id=" + onlineId + "&parent_folder_id=0"));
            SpaceFilesJson file = content.files.Single();
            string target = Path.Combine(fixture.Data, "downloads");
            Directory.CreateDirectory(target);

            // Down returns an empty string on success and a non-empty error text otherwise, as the
            // missing-URL call two lines below checks.
            Assert.Equal("", new HttpDownloader().Down(file.file, target + "\\"));
            Assert.Equal("solid", File.ReadAllText(Path.Combine(target, "part 1.stl")));
            Assert.NotEqual("", new HttpDownloader().Down(file.file + "-missing", target + "\\"));

            DBManager db = new DBManager();
            Assert.Equal("", db.AddSpaceDownload(onlineId, file));
            // A download stored under a different online id must not show up in the list below, so
            // that list is filtered by the current login.
            Assert.Equal("", db.AddSpaceDownload("someone-else", new SpaceFilesJson { id = "x", name = "x.obj", type = "obj", file = "f" }));
            MySpaceForm form = new MySpaceForm();
            form.Show();
            // The downloads tab is selected before its list is read.
            QuickPassFixture.Get<TabControl>(form, "UserSpacetab").SelectedIndex = 1;
            ListView downloads = QuickPassFixture.Get<ListView>(form, "SpaceDownlistView");
            Assert.Equal(new[] { "part 1.stl:3" }, downloads.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.ImageIndex));
            form.Close();
        }

        [Fact]
        public void SpaceUploadPutsFileIntoSpaceOrShowsServerMessage()
        {
            fixture.Login("upload");
            string local = Path.Combine(fixture.Data, "new.obj");
            File.WriteAllText(local, "v 0 0 0");
            SpaceUploadForm form = new SpaceUploadForm();
            form.Show();
            QuickPassFixture.Get<TextBox>(form, "txtFile").Text = local;
            QuickPassFixture.Get<Button>(form, "btnUpload").PerformClick();
            Assert.Equal("上传成功！", QuickPassFixture.Get<Label>(form, "lblResult").Text);
            Assert.Equal("v 0 0 0", File.ReadAllText(Path.Combine(fixture.Space("upload"), "new.obj")));

            // With an id the server does not know, the label shows the server's message as it is,
            // in place of the success text.
            LoginUserGlobal.OnlineId = "unknown";
            QuickPassFixture.Get<Button>(form, "btnUpload").PerformClick();
            Assert.Equal("unknown online_id", QuickPassFixture.Get<Label>(form, "lblResult").Text);
            form.Close();
        }

        [Fact]
        public void QuickPassUploadStoresModelAndShowsIdOrServerMessage()
        {
            string model = Path.Combine(fixture.Data, "模型.svl");
            string image = Path.Combine(fixture.Data, "preview.png");
            File.WriteAllBytes(model, new byte[] { 0, 1, 2, 255 });
            File.WriteAllBytes(image, new byte[] { 137, 80, 78, 71 });
            UploadForm form = new UploadForm("齿轮", image, model, "");
            form.Show();
            QuickPassFixture.Get<Button>(form, "btnUpload").PerformClick();
            // The result text is split on the full-width colon, and the part after it is taken as
            // the new model's id, which names its store folder.
            string id = QuickPassFixture.Get<Label>(form, "lblResult").Text.Split('：')[1];
            string store = Path.Combine(fixture.Data, "quickpass", id);
            // The model bytes must arrive unchanged, and the non-ASCII file name must be kept.
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(store, "模型.svl")));
            Assert.True(File.Exists(Path.Combine(store, "preview.png")));
            Assert.Contains("name=齿轮", File.ReadAllText(Path.Combine(store, "model.txt")));
            form.Close();

            // Empty image and model paths must fail before any upload, with the error shown in the
            // result label.
            form = new UploadForm("no file", "", "", "");
            form.Show();
            QuickPassFixture.Get<Button>(form, "btnUpload").PerformClick();
            Assert.Equal("ERROR no model file", QuickPassFixture.Get<Label>(form, "lblResult").Text);
            form.Close();
        }

        [Fact]
        public void ProgressBarShowsMessageAndPercentAndHidesOnClose()
        {
            // Instance is a shared form, so its state carries over from any earlier use.
            ProgressBarForm progress = ProgressBarForm.Instance;
            progress.Show();
            progress.SetProgressInfo(new ProgressInfo("导出", 120, 30));
            // Null message and total leave the earlier values in place, so the percent is 60 of
            // the kept 120, which is 50%.
            progress.SetProgressInfo(new ProgressInfo(null, null, 60));
            Assert.Equal("导出", QuickPassFixture.Get<Label>(progress, "lbTotalMsg").Text);
            Assert.Equal("50%", QuickPassFixture.Get<Label>(progress, "lbTotalPercent").Text);
            // A close request hides the form.
            progress.SetProgressInfo(new ProgressInfo { DoClose = true });
            Assert.False(progress.Visible);
        }
    }
}
