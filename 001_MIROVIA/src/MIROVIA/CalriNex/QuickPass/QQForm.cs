/*
 * Runs a QQ OAuth login inside an embedded browser that opens the authorize page. Every navigated
 * URL is recorded. After each finished page load, the code looks for an access token in those
 * URLs, uses it to fetch the openid and user profile from graph.qq.com, and posts them with the
 * machine's MAC address to the server's login endpoint. When the server returns ResponseFlag "0",
 * the online id is stored in LoginUserGlobal, the form is hidden, and the user's name, image and
 * login time are saved locally. Until a token URL has been recorded, each page load ends without
 * doing anything.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace MIROVIA.CalriNex.QuickPass
{
    public partial class QQForm : Form
    {
        ArrayList navigatingUrls = new ArrayList();
        /// <summary>
        /// Navigated URLs in order, duplicates kept. Get_AccessToken scans this list, and
        /// Get_AuthorizationCode reads its fourth entry.
        /// </summary>
        ArrayList navigatedUrls = new ArrayList();

        /// <summary>
        /// Sent as oauth_consumer_key in the user-info request.
        /// </summary>
        private string app_id = "YOUR_QQ_APP_ID";
        private string app_secret = "YOUR_QQ_APP_SECRET";
        private string myredirect_uri = "http%3a%2f%2fmodels.example";
        private string state = "1";

        public QQForm()
        {
            InitializeComponent();
        }

        private void webBrowser_QQ_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            

            // This returns early until a redirect carrying access_token has been recorded.
            string at = Get_AccessToken();
            if (string.IsNullOrEmpty(at))
            {
                return;
            }

            string opID = Get_OpenID(at);
            if (string.IsNullOrEmpty(opID))
            {
                return;
            }

            QQUser loginUser = Get_qqUserInfo(at, opID);
            computer mycomputer = new computer();
            string devices = mycomputer.GetMacAddress();
            // Each value is percent-escaped, and null values are sent empty. The openid is sent as
            // union_id and the MAC address as device_id.
            string strParam = string.Format("type=qq&union_id={0}&device_type=PC&device_id={1}&nick_name={2}&image={3}",
                Uri.EscapeDataString(opID ?? string.Empty),
                Uri.EscapeDataString(devices ?? string.Empty),
                Uri.EscapeDataString(loginUser.nickname ?? string.Empty),
                Uri.EscapeDataString(loginUser.figureurl ?? string.Empty));
            string webJsonResult = PostData.HttpPost(Utility.GetServerPath() + "login", strParam);
            // An empty reply ends the login silently, with no message.
            if (string.IsNullOrEmpty(webJsonResult))
                return;
            LoginJson loginJson = JsonHelper.ParseFromJson<LoginJson>(webJsonResult);
            if (loginJson.ResponseFlag == "0")
            {
                // The form is hidden, not closed, so this instance and its recorded URLs remain.
                this.Hide();
                LoginUserGlobal.OnlineId = loginJson.onlineid;
                LoginUserGlobal.bEdit = false;
                MessageBox.Show("授权成功！");
            }
            else
            {
                MessageBox.Show(loginJson.FailureMsg);
                return;
            }

            // The local user record is written only when the nickname is not null and the image
            // URL is not empty.
            if (loginUser.nickname != null && loginUser.figureurl != "")
            {
                DBManager dbManager = new DBManager();
                string name = loginUser.nickname;
                string image = loginUser.figureurl;
                string loginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                UserInfo myinfo = new UserInfo();
                myinfo.UserName = name;
                myinfo.UserImage = image;
                myinfo.LoginTime = loginTime;
                myinfo.LoginType = "qq";
                dbManager.AddUserInfo(myinfo);
            }
        }

        //获取授权码
        protected string Get_AuthorizationCode()
        {
            // Requires at least four recorded navigations. The code is the text from five
            // characters after "code" (skipping "code=") up to the last '&'. For example,
            // "…?code=XYZ&state=1" gives "XYZ". With no '&' after it, the result is empty.
            string url = navigatedUrls[3].ToString();
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            string ac = "";//authorize code 授权码

            if (url.Contains("code"))
            {
                int j = url.IndexOf("code");
                int h = url.LastIndexOf('&');

                if (j < h)
                {
                    int k = h - j - 5;
                    ac = url.Substring(j + 5, k);
                }

            }
            else
            {
                return null;
            }
            return ac;
        }
        //从跳转地址中获取access_token
        protected string Get_AccessToken()
        {
            string url = "";

            // The first recorded URL containing "access_token" is used.
            foreach (string s in navigatedUrls)
            {
                if (s.Contains("access_token"))
                {
                    url = s;
                    break;
                }
            }
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            string at = "";
            // The token is the text between the first '=' and the last '&'. For example,
            // "…#access_token=ABC&expires_in=N" gives "ABC". If there is no '&' after the '=', the
            // result is empty, and the caller treats that as no token.
            int i = url.IndexOf("=");
            int p = url.LastIndexOf('&');

            if (i < p)
            {
                int l = p - i - 1;
                at = url.Substring(i + 1, l);
            }
            return at;
        }
        //获取用户Open ID 
        protected string Get_OpenID(string Access_token)
        {

            string url = JsonHelper.GetJson("https://graph.qq.com/oauth2.0/me?access_token=" + Access_token);
            // Keeps the text from the first '{' through the first '}', so a reply such as x(
            // {"openid":"Q"} ); becomes {"openid":"Q"} before it is parsed as QQCallBack.
            int sta = url.IndexOf("{");
            int end = url.IndexOf("}");
            int len = 0;
            if (sta < end)
            {
                len = end - sta;
            }
            string result = url.Substring(sta, len + 1);

            return JsonHelper.ParseFromJson<QQCallBack>(result).openid;
        }
        //获取QQ用户信息  昵称
        protected QQUser Get_qqUserInfo(string Access_token, string openId)
        {
            // One GET with the token, app id and openid, parsed straight into QQUser.
            return JsonHelper.ParseFromJson<QQUser>(JsonHelper.GetJson("https://graph.qq.com/user/get_user_info?access_token=" + Access_token + "&oauth_consumer_key=" + app_id + "&openid=" + openId));
        }

        private void webBrowser_QQ_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();
            // Fires before each navigation starts, so URLs are recorded here even for navigations
            // that later fail.
            navigatingUrls.Add(url);
        }

        private void webBrowser_QQ_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            string url = e.Url.ToString();
            // Fires once the browser has navigated, and feeds the list that the token lookup
            // reads.
            navigatedUrls.Add(url);
        }



    }
}
