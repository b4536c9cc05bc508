/*
 * Runs the add-on's jobs through Loader and FileLogger as the host joins them. The log and the
 * Loader are static, one a process, so all tests stay in this one class and do not race.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace MiChangShengMod.Tests
{
    public class LoaderTests
    {
        private static readonly FieldInfo LoaderObject =
            typeof(Loader).GetField("_loaderObject", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Runs before FileLogger starts: a fresh folder holding a log from an earlier run.
        /// </summary>
        static LoaderTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            File.WriteAllText("trainer_log.txt", "stale\r\n");
        }

        private static string ReadLog()
        {
            return File.ReadAllText(FileLogger.GetLogPath());
        }

        [Fact]
        public void LoadStartsFreshLogAndCreatesTrainerObject()
        {
            Loader.Load();

            string log = ReadLog();
            Assert.DoesNotContain("stale", log);
            Assert.Matches(@"^\[\d\d:\d\d:\d\d\] ========== 游戏修改器日志 ==========", log);
            Assert.Contains("[Loader] 修改器加载完成！", log);
            Assert.Equal("MiChangShengTrainer", ((GameObject)LoaderObject.GetValue(null)).name);
        }

        [Fact]
        public void UnloadLogsOnlyAfterLoad()
        {
            LoaderObject.SetValue(null, null);
            Loader.Unload();
            Assert.DoesNotContain("修改器已卸载", ReadLog());

            Loader.Load();
            Loader.Unload();
            Assert.Contains("[Loader] 修改器已卸载", ReadLog());
        }

        [Fact]
        public void ResolverReportsMissingResource()
        {
            Loader.Load();

            Assert.Throws<FileNotFoundException>(() => Assembly.Load("NoSuchLibrary"));
            Assert.Contains("[AssemblyResolve] 未找到嵌入资源: MiChangShengMod.NoSuchLibrary.dll", ReadLog());
        }

        [Fact]
        public void ErrorAndWarningLinesAreTagged()
        {
            FileLogger.LogError("disk full");
            FileLogger.LogWarning("low memory");

            string log = ReadLog();
            Assert.Matches(@"\[\d\d:\d\d:\d\d\] \[ERROR\] disk full\r\n", log);
            Assert.Matches(@"\[\d\d:\d\d:\d\d\] \[WARN\] low memory\r\n", log);
        }
    }
}
