/*
 * Holds application settings in static fields loaded from the executable's appSettings, repairs
 * missing paths, loads the interface language and builds the file-open filter from converter
 * folders. ReadOptions fills the fields and then calls LoadOption. LoadOption replaces a missing
 * database file, default config file or output folder with a location under the user's Documents
 * folder and saves that path back through WriteOptions. ReadFilter scans each converter
 * subfolder's cfg file and sets openFilter. All of this state lives in static fields shared across
 * the process.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;

namespace CalriNex.Converter
{   
    public class Options
    {
        /// <summary>
        /// 配置文件key
        /// </summary>
        public const string Language = "Language";
        public const string DefaultConfigPath = "DefaultConfigPath";
        public const string DBFilePath = "DBFilePath";
        public const string OutputPath = "OutputPath";
        public const string MaxTaskCount = "MaxTaskCount";
        /// <summary>
        /// 界面语言配置
        /// </summary>
        public const string Chinese = "Chinese";
        public const string English = "English";
        /// <summary>
        /// 语言设置
        /// </summary>
        public static string language;
        /// <summary>
        /// 默认配置文件路径
        /// </summary>
        public static string defaultConfigPath;
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public static string dbFilePath;
        /// <summary>
        /// 转换器输出路径
        /// </summary>
        public static string outputPath;
        /// <summary>
        /// 最大任务数量
        /// </summary>
        public static int maxTaskCount = 5;
        /// <summary>
        /// 转换器导入文件扩展名集合。
        /// </summary>
        public static string openFilter;

        /// <summary>
        /// 读取配置文件。
        /// </summary>
        public static void ReadOptions()
        {
            //读取配置文件。
            language = ConfigurationManager.AppSettings[Language];
            defaultConfigPath = ConfigurationManager.AppSettings[DefaultConfigPath];
            dbFilePath = ConfigurationManager.AppSettings[DBFilePath];
            outputPath = ConfigurationManager.AppSettings[OutputPath];
            // int.Parse throws if the MaxTaskCount setting is absent or not an integer, and
            // LoadOption is then not reached.
            maxTaskCount = int.Parse(ConfigurationManager.AppSettings[MaxTaskCount]);
            LoadOption();
        }
        /// <summary>
        /// 初始化并加载配置文件。
        /// </summary>
        public static void LoadOption()
        {
            //数据库文件(*.s3db):转换器数据库文件，保存了转换器的相关配置及信息。
            if (!File.Exists(dbFilePath))
            {
                // Each Init method both sets the static field and saves it, so the next
                // ReadOptions finds a valid path.
                InitDbFilePath();
            }
            //转换工具公用配置文件(*.config)是必须提供的，不提供的话，转换工具将无法进行工作。指向默认的LOD转换设置的相关文件，转换器启动的时候会默认加载该配置文件。
            if (!File.Exists(defaultConfigPath))
            {
                InitDefaultConfigPath();
            }
            //初始化输出路径
            if (!Directory.Exists(outputPath))
            {
                InitOutputPath();
            }
            //加载语言资源。
            if (language == English)
            {
                // Any language value other than exactly English, including a missing setting,
                // selects the Chinese resources.
                LoadLanguage("Resources\\en-us.xaml");
            }
            else
                LoadLanguage("Resources\\zh-cn.xaml");
        }
        /// <summary>
        /// 写配置文件。
        /// </summary>
        /// <param name="keyName">要设置值的Key。</param>
        /// <param name="newValue">值。</param>
        public static void WriteOptions(string keyName, string newValue)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The key must already exist in appSettings: the indexer returns null for an unknown
            // key, and the Value assignment then throws.
            config.AppSettings.Settings[keyName].Value = newValue;
            config.Save();
        }

        /// <summary>
        /// 初始化数据库文件路径。
        /// </summary>
        public static void InitDbFilePath()
        {
            // Personal is the user's Documents folder; the subfolder is created on first use.
            string dbPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\TalraTo\\SVLConverter";
            if (!Directory.Exists(dbPath))
            {
                Directory.CreateDirectory(dbPath);
            }
            dbFilePath = dbPath + "\\calrinex.s3db";
            // A database shipped in the current working directory is copied only when no file is
            // there yet. If neither file exists, the path is still recorded even though no file
            // exists at it.
            if (!File.Exists(dbFilePath) && File.Exists(Environment.CurrentDirectory + "\\calrinex.s3db"))
            {
                File.Copy(Environment.CurrentDirectory + "\\calrinex.s3db", dbFilePath);
            }
            WriteOptions(DBFilePath, dbFilePath);
        }

        /// <summary>
        /// 初始化默认配置文件路径。
        /// </summary>
        public static void InitDefaultConfigPath()
        {
            string dbPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\TalraTo\\SVLConverter";
            if (!Directory.Exists(dbPath))
            {
                Directory.CreateDirectory(dbPath);
            }
            defaultConfigPath = dbPath + "\\default.config";
            if (!File.Exists(defaultConfigPath))
            {
                // Unlike the database, the template is copied without checking that it exists, so
                // File.Copy throws if InitDefault.config is missing from the working directory.
                File.Copy(Environment.CurrentDirectory + "\\InitDefault.config", defaultConfigPath);
            }
            WriteOptions(DefaultConfigPath, defaultConfigPath);
        }
        /// <summary>
        /// 初始化输出路径。
        /// </summary>
        public static void InitOutputPath()
        {
            outputPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            WriteOptions(OutputPath, outputPath);
        }

        /// <summary>
        /// 加载语言资源文件。
        /// </summary>
        /// <param name="requestedCulture">语言资源路径。</param>
        public static void LoadLanguage(string requestedCulture)
        {
            //获取当前正在使用的资源文件。
            List<ResourceDictionary> dcList = new List<ResourceDictionary>();
            // The dictionary whose Source string exactly equals requestedCulture is removed and
            // re-added, which moves it to the end of MergedDictionaries. WPF resolves a key from
            // the last merged dictionary that defines it, so this dictionary's strings win. Both
            // language files must therefore already be merged with these exact Source strings.
            foreach (ResourceDictionary dc in Application.Current.Resources.MergedDictionaries)
            {
                dcList.Add(dc);
            }
            //搜索并获取目标资源。
            ResourceDictionary dcs = dcList.FirstOrDefault(
                d => d.Source.OriginalString.Equals(requestedCulture));
            //移除原目标资源。
            Application.Current.Resources.MergedDictionaries.Remove(dcs);
            //重新加载本地资源。
            Application.Current.Resources.MergedDictionaries.Add(dcs);
        }

        /// <summary>
        /// Builds a filter string of the form ALL|patterns|Name|pattern, where the first group
        /// combines every input pattern. Each subfolder X of Converters under the working directory
        /// is read from X\X.cfg; a folder without that file adds nothing.
        /// </summary>
        public static void ReadFilter()
        {
            /*获取语言文件filter*/
            List<string> listGroup = new List<string>();
            List<string> listConvert = new List<string>();

            listGroup.Add("ALL|");
            string converterPath = Environment.CurrentDirectory + "\\Converters";
            DirectoryInfo dir = new DirectoryInfo(converterPath);
            foreach (DirectoryInfo dinfo in dir.GetDirectories()) listConvert.Add(dinfo.Name);
            for (int i = 0; i < listConvert.Count; i++)
            {
                string converterPathLanguage = converterPath + "\\{0}\\{1}.cfg";
                converterPathLanguage = string.Format(converterPathLanguage, listConvert[i], listConvert[i]);
                ReadFilter(converterPathLanguage, listGroup);
            }
            string openOption = "";
            // Drops the trailing semicolon left by the last appended pattern. For example, one
            // Format named Catia with text *.CATPart gives the list ALL|*.CATPart; and
            // |Catia|*.CATPart, which joins to ALL|*.CATPart|Catia|*.CATPart.
            int index = listGroup[0].LastIndexOf(";");
            if (index >= 0)
            {
                listGroup[0] = listGroup[0].Remove(index);
            }
            for (int i = 0; i < listGroup.Count; i++)
            {
                openOption += listGroup[i];
            }
            // A list holding only the ALL entry means no format was found, so the result becomes
            // ALL|*.*.
            if (listGroup.Count == 1)
            {
                openOption += "*.*";
            }
            openFilter = openOption;
        }

        /// <summary>
        /// 读取转换器配置文件中支持扩展名的filter信息。
        /// </summary>
        /// <param name="filePath">转换器配置文件路径。</param>
        /// <param name="listFilter">转换器扩展名过滤器。(参考值："ALL|*.fxl;...;||Catia|*.CATPart;*.CATProduct|")</param>
        public static void ReadFilter(string filePath, List<string> listFilter)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(filePath))
            {
                doc.Load(filePath);
            }
            else
                return;
            // Expects listFilter[0] to be the ALL group. Each Format under Filter/Input adds its
            // own |Name|pattern entry and appends its pattern plus a semicolon to that first
            // entry. A Format without a Name attribute makes the Value access throw.
            XmlNodeList nodeInput = doc.SelectNodes("/Filter/Input/Format");
            if (nodeInput != null)
            {
                foreach (XmlNode nti in nodeInput)
                {
                    string fileTypeName = nti.Attributes["Name"].Value;
                    string fileType = nti.InnerText;
                    listFilter.Add("|" + fileTypeName + "|" + fileType);
                    listFilter[0] += fileType + ";";
                }
            }

            XmlNodeList nodeOutput = doc.SelectNodes("/Filter/OutPut/Format");
            if (nodeOutput != null)
            {
                foreach (XmlNode nto in nodeOutput)
                {
                    string fileTypeName = nto.Attributes["Name"].Value;
                    string fileType = nto.InnerText;
                }
            }
        }
    }
}
