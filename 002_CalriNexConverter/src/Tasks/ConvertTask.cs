/*
 * Holds a conversion task's data as bindable properties. Each setter stores the value and raises
 * PropertyChanged with the property's name, so bound list views refresh when the service changes a
 * task, even from a worker thread. Setting State also raises StateShow, the text shown for the
 * status. Util builds the task's output file paths from OutputPath and Name.
 */
using System.ComponentModel;

namespace CalriNex.Convert.Tasks
{
    /// <summary>
    /// 转换任务。属性变化时通知绑定的界面。
    /// </summary>
    public class ConvertTask : INotifyPropertyChanged
    {
        /// <summary>
        /// The member names are themselves the text shown through StateShow, so renaming a member
        /// changes what the UI displays.
        /// </summary>
        public enum ConvertState
        {
            等待转换,
            正在转换,
            已完成,
            转换失败
        }

        private string name;
        private string filePath;
        private string fileType;
        private string fileSize;
        private string strConfig;
        private string outputPath;
        private string createTime;
        private string beginTime;
        private string finishTime;
        private string svlFileSize;
        private ConvertState state;

        public string Name { get { return name; } set { Set(ref name, value, "Name"); } }
        public string FilePath { get { return filePath; } set { Set(ref filePath, value, "FilePath"); } }
        public string FileType { get { return fileType; } set { Set(ref fileType, value, "FileType"); } }
        public string FileSize { get { return fileSize; } set { Set(ref fileSize, value, "FileSize"); } }
        public string StrConfig { get { return strConfig; } set { Set(ref strConfig, value, "StrConfig"); } }
        public string OutputPath { get { return outputPath; } set { Set(ref outputPath, value, "OutputPath"); } }
        public string CreateTime { get { return createTime; } set { Set(ref createTime, value, "CreateTime"); } }
        public string BeginTime { get { return beginTime; } set { Set(ref beginTime, value, "BeginTime"); } }
        public string FinishTime { get { return finishTime; } set { Set(ref finishTime, value, "FinishTime"); } }
        public string SvlFileSize { get { return svlFileSize; } set { Set(ref svlFileSize, value, "SvlFileSize"); } }

        public ConvertState State
        {
            get { return state; }
            set
            {
                Set(ref state, value, "State");
                // StateShow has no setter of its own, so the State setter raises its change too.
                Notify("StateShow");
            }
        }

        /// <summary>
        /// 中文界面显示的状态。
        /// </summary>
        public string StateShow
        {
            get { return state.ToString(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised even when the new value equals the old one.
        /// </summary>
        private void Set<T>(ref T field, T value, string propertyName)
        {
            field = value;
            Notify(propertyName);
        }

        private void Notify(string propertyName)
        {
            // Handlers run on the setter's thread, which is a pool thread for changes made by
            // ConvertService.Run.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public static class Util
    {
        /// <summary>
        /// 输出文件：OutputPath\Name.svl。
        /// </summary>
        public static string GetSvlFilePath(ConvertTask task)
        {
            // Name keeps its extension: OutputPath "C:\out" and Name "part1.STP" give
            // "C:\out\part1.STP.svl".
            return task.OutputPath + "\\" + task.Name + ".svl";
        }

        /// <summary>
        /// 转换器在svl文件旁写出的预览图。
        /// </summary>
        public static string GetImgFilePath(ConvertTask task)
        {
            // Same base path as the svl file, ending in .png.
            return task.OutputPath + "\\" + task.Name + ".png";
        }
    }
}
