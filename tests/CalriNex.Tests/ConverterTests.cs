/*
 * Tests the converter's ConvertService, its config XML round trip and its filter reading against
 * the built converter folder. The constructor switches the current directory to that folder,
 * because FindConverter and the default settings file are looked up there, and creates a temp
 * output folder that Dispose deletes. NewTask builds tasks from temp input files, and
 * WaitUntilDone polls until every task has left the waiting and running states. The tests set
 * static Options fields, so each test sets the values it relies on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CalriNex.Convert.Tasks;
using CalriNex.Converter;
using Xunit;

namespace CalriNex.Tests
{
    /// <summary>
    /// The converter's non-WPF logic, run in the converter's own output folder (with its
    /// Converters\CadConverter stand-in and InitDefault.config) as the program runs there.
    /// </summary>
    public class ConverterTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string output = Path.Combine(Path.GetTempPath(), "svl-test-" + Guid.NewGuid().ToString("N"));
        private readonly string previousDirectory = Environment.CurrentDirectory;

        public ConverterTests()
        {
            DirectoryInfo testDir = new DirectoryInfo(Path.GetDirectoryName(typeof(ConverterTests).Assembly.Location));
            // Goes five levels up from the test output folder to the repository root, then into
            // the converter's bin folder under the same two folder names. For example,
            // tests/CalriNex.Tests/bin/X/Y maps to 002_CalriNexConverter/src/bin/X/Y.
            Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(testDir.FullName, "../../../../../002_CalriNexConverter/src/bin", testDir.Parent.Name, testDir.Name));
            Options.defaultConfigPath = Path.Combine(Environment.CurrentDirectory, "InitDefault.config");
            Directory.CreateDirectory(output);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(output, true);
        }

        private ConvertTask NewTask(string name, string content)
        {
            string input = Path.Combine(output, "in", name);
            Directory.CreateDirectory(Path.GetDirectoryName(input));
            // Null content leaves the input file missing, which the failure test relies on.
            if (content != null)
            {
                File.WriteAllText(input, content);
            }
            // An empty StrConfig makes the service pass the default settings file.
            return new ConvertTask { Name = name, FilePath = input, FileType = Path.GetExtension(name), OutputPath = output, StrConfig = "" };
        }

        private static void WaitUntilDone(List<ConvertTask> tasks)
        {
            // At most 600 polls of 100 ms, about 60 seconds. On timeout it returns silently, and
            // the assertions that follow then fail.
            for (int i = 0; i < 600 && tasks.Any(t => t.State == ConvertTask.ConvertState.等待转换 || t.State == ConvertTask.ConvertState.正在转换); i++)
            {
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void QueuedTasksRunWithinMaxCountAndFinish()
        {
            // The service copies this 0, so AddTask starts nothing, and the test can check that
            // every task is still waiting.
            Options.maxTaskCount = 0;
            ConvertService service = new ConvertService();
            int running = 0, mostRunning = 0;
            service.TaskStateChanged += task =>
            {
                // The event fires with the running state when a task starts and with an end state
                // when it finishes, so this counts the tasks running at once.
                int now = task.State == ConvertTask.ConvertState.正在转换 ? Interlocked.Increment(ref running) : Interlocked.Decrement(ref running);
                mostRunning = Math.Max(mostRunning, now);
            };
            List<ConvertTask> tasks = Enumerable.Range(1, 5).Select(i => NewTask("part" + i + ".STP", "solid " + i)).ToList();
            tasks[0].StrConfig = "<ConvertConfig><ID>mine</ID></ConvertConfig>";
            service.AddTask(tasks);
            Assert.All(tasks, t => Assert.Equal(ConvertTask.ConvertState.等待转换, t.State));

            service.SetMaxTaskCount(2);
            WaitUntilDone(tasks);

            Assert.Equal(2, mostRunning);
            Assert.All(tasks, t => Assert.Equal(ConvertTask.ConvertState.已完成, t.State));
            Assert.All(tasks, t => Assert.True(File.Exists(Util.GetImgFilePath(t))));
            string svl = File.ReadAllText(Util.GetSvlFilePath(tasks[0]));
            Assert.Contains("<ID>mine</ID>", svl);
            Assert.EndsWith("solid 1", svl);
            Assert.Contains("<ID>default</ID>", File.ReadAllText(Util.GetSvlFilePath(tasks[1])));
            // A file of a few hundred bytes rounds to 0.00 MiB.
            Assert.Equal("0.00M", tasks[0].SvlFileSize);
        }

        [Fact]
        public void MissingInputOrUnknownTypeFails()
        {
            Options.maxTaskCount = 5;
            // The first input does not exist, so the converter exits with 1; the second has a type
            // that is expected to have no converter.
            List<ConvertTask> tasks = new List<ConvertTask> { NewTask("gone.step", null), NewTask("notes.doc", "text") };
            new ConvertService().AddTask(tasks);
            WaitUntilDone(tasks);
            Assert.All(tasks, t => Assert.Equal(ConvertTask.ConvertState.转换失败, t.State));
            Assert.All(tasks, t => Assert.False(File.Exists(Util.GetSvlFilePath(t))));
        }

        [Fact]
        public void ReadFilterReadsTheConvertersCfg()
        {
            Options.ReadFilter();
            Assert.Equal("ALL|*.stp;*.step;*.igs;*.iges;*.prt;*.asm|STEP|*.stp;*.step|IGES|*.igs;*.iges|Creo|*.prt;*.asm", Options.openFilter);
        }

        [Fact]
        public void ConfigWrittenAndReadBackKeepsEveryValue()
        {
            ConvertConfig config = ConvertConfigUtil.Load(new ConvertConfig(), Options.defaultConfigPath);
            // The default settings file holds tolerance levels 1 to 6.
            Assert.Equal(Enumerable.Range(1, 6), config.ToleranceLevels.Select(t => t.Level));
            config.LODConfig.Level6 = true;
            config.LODConfig.Info = "细节";
            config.Eliminate.Comparison = 2;
            // 0.1 + 0.2 is not exactly 0.3, so this checks that the full double precision survives
            // the round trip.
            config.ToleranceLevels[2].TolCable.AngleTor = 0.1 + 0.2;

            string text = ConvertConfigUtil.ToString(config);
            ConvertConfig read = ConvertConfigUtil.LoadFromString(new ConvertConfig(), text);

            // Serializing the read-back config must give identical text.
            Assert.Equal(text, ConvertConfigUtil.ToString(read));
            Assert.True(read.LODConfig.Level6);
            Assert.Equal("细节", read.LODConfig.Info);
            Assert.Equal(2, read.Eliminate.Comparison);
            Assert.Equal(0.1 + 0.2, read.ToleranceLevels[2].TolCable.AngleTor);
        }
    }
}
