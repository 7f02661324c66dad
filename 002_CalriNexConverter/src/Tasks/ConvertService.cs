/*
 * Queues conversion tasks and runs at most maxTaskCount external converter processes at once, each
 * on a thread-pool thread. AddTask stamps new tasks as waiting, and StartWaitingTasks then
 * promotes waiting tasks to running until the limit is reached. Run calls the converter chosen by
 * file type, records the finish time and output size, sets the task to finished or failed, and
 * then starts more waiting tasks. The lock on the tasks list guards both the list and
 * runningCount. TaskStateChanged fires for every change made through ChangeState; the initial
 * waiting state set in AddTask does not raise it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CalriNex.Converter;

namespace CalriNex.Convert.Tasks
{
    /// <summary>
    /// 转换任务队列：同时最多运行GetMaxTaskCount()个转换器。
    /// </summary>
    public class ConvertService
    {
        private readonly List<ConvertTask> tasks = new List<ConvertTask>();
        /// <summary>
        /// Copied from Options once, at construction; later changes to Options have no effect here,
        /// while SetMaxTaskCount does.
        /// </summary>
        private int maxTaskCount = Options.maxTaskCount;
        /// <summary>
        /// Changed only under the lock on tasks.
        /// </summary>
        private int runningCount;

        /// <summary>
        /// 任务状态改变时触发（在转换线程上）。
        /// </summary>
        public event Action<ConvertTask> TaskStateChanged;

        public List<ConvertTask> GetTasks()
        {
            lock (tasks)
            {
                return new List<ConvertTask>(tasks);
            }
        }

        public int GetMaxTaskCount()
        {
            return maxTaskCount;
        }

        public void SetMaxTaskCount(int count)
        {
            // Lowering the limit does not stop running tasks; it only keeps waiting tasks from
            // starting until the count drops. For example, with a limit of 0 and five tasks
            // waiting, SetMaxTaskCount(2) starts two, and each Run that ends starts one more.
            maxTaskCount = count;
            StartWaitingTasks();
        }

        public void AddTask(List<ConvertTask> newTasks)
        {
            lock (tasks)
            {
                foreach (ConvertTask task in newTasks)
                {
                    // The time is stored as a string in the current culture's format.
                    task.CreateTime = DateTime.Now.ToString();
                    task.State = ConvertTask.ConvertState.等待转换;
                    tasks.Add(task);
                }
            }
            StartWaitingTasks();
        }

        private void StartWaitingTasks()
        {
            lock (tasks)
            {
                // The snapshot runs in insertion order, so the oldest waiting tasks start first.
                // ChangeState raises the event inside this lock, so handlers run while the lock is
                // held.
                foreach (ConvertTask task in tasks.Where(t => t.State == ConvertTask.ConvertState.等待转换).ToList())
                {
                    if (runningCount >= maxTaskCount)
                    {
                        break;
                    }
                    runningCount++;
                    task.BeginTime = DateTime.Now.ToString();
                    ChangeState(task, ConvertTask.ConvertState.正在转换);
                    // A foreach variable is fresh on each iteration, so each queued delegate gets
                    // its own task.
                    ThreadPool.QueueUserWorkItem(delegate { Run(task); });
                }
            }
        }

        private void Run(ConvertTask task)
        {
            string svlFilePath = Util.GetSvlFilePath(task);
            // If anything below throws, done stays false and the task is marked failed.
            bool done = false;
            try
            {
                // The converter must both exit with 0 and leave the output file; an exit code of 0
                // with no file still counts as a failure.
                done = RunConverter(task, svlFilePath) && File.Exists(svlFilePath);
            }
            catch (Exception)
            {
            }
            lock (tasks)
            {
                // The slot is freed under the lock before StartWaitingTasks runs, so a waiting
                // task can take it.
                runningCount--;
                task.FinishTime = DateTime.Now.ToString();
                if (done)
                {
                    // The size is given in MiB to two decimals: 1,048,576 bytes gives "1.00M", and
                    // a file of a few hundred bytes gives "0.00M". The decimal separator follows
                    // the current culture.
                    task.SvlFileSize = (System.Convert.ToDouble(new FileInfo(svlFilePath).Length) / 1024 / 1024).ToString("f2") + "M";
                }
            }
            ChangeState(task, done ? ConvertTask.ConvertState.已完成 : ConvertTask.ConvertState.转换失败);
            StartWaitingTasks();
        }

        /// <summary>
        /// Runs Converters\X\X.exe, the converter whose X.cfg lists the task's file type, with the
        /// input file, the output file and a settings file.
        /// </summary>
        private bool RunConverter(ConvertTask task, string svlFilePath)
        {
            string exe = FindConverter(task.FileType);
            if (exe == null)
            {
                return false;
            }
            // With no custom settings, the shared default file is passed. Custom settings text is
            // written to a temp file, which is deleted once the process exits.
            string configPath = Options.defaultConfigPath;
            if (!string.IsNullOrEmpty(task.StrConfig))
            {
                configPath = Path.GetTempFileName();
                File.WriteAllText(configPath, task.StrConfig);
            }
            // Each path is quoted so that paths with spaces stay single arguments, in the order
            // input, output, settings.
            ProcessStartInfo info = new ProcessStartInfo(exe, "\"" + task.FilePath + "\" \"" + svlFilePath + "\" \"" + configPath + "\"");
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                // This blocks the pool thread for the whole conversion.
                process.WaitForExit();
                if (configPath != Options.defaultConfigPath)
                {
                    File.Delete(configPath);
                }
                return process.ExitCode == 0;
            }
        }

        private static string FindConverter(string fileType)
        {
            // The folder is resolved from the current working directory, not from the executable's
            // folder.
            string converterPath = Path.Combine(Environment.CurrentDirectory, "Converters");
            if (!Directory.Exists(converterPath))
            {
                return null;
            }
            foreach (DirectoryInfo dir in new DirectoryInfo(converterPath).GetDirectories())
            {
                // The list is seeded with one entry so filter[0] always exists; if ReadFilter
                // leaves it empty, the check below cannot match.
                List<string> filter = new List<string> { "" };
                Options.ReadFilter(Path.Combine(dir.FullName, dir.Name + ".cfg"), filter);
                // Both sides are lowered, so the type ".STP" looks for "*.stp". A null type
                // becomes "*". If two converters list the same type, the one GetDirectories
                // returns first wins.
                if (filter[0].ToLower().Split(';').Contains("*" + (fileType ?? "").ToLower()))
                {
                    return Path.Combine(dir.FullName, dir.Name + ".exe");
                }
            }
            return null;
        }

        private void ChangeState(ConvertTask task, ConvertTask.ConvertState state)
        {
            // State is set before the event fires so that handlers see the new value.
            task.State = state;
            if (TaskStateChanged != null)
            {
                TaskStateChanged(task);
            }
        }
    }
}
