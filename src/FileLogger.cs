/*
 * Appends timestamped lines to a text file in the process's current directory, serializing writes
 * under one lock and silently dropping any write failure. The static constructor runs before the
 * first call, deletes any earlier file and writes a header, so each run starts with a fresh log.
 * The error and warning helpers add a tag to the file line and also send the message to the Unity
 * console.
 */
using System;
using System.IO;
using UnityEngine;

namespace MiChangShengMod
{
    /// <summary>
    /// 文件日志工具类
    /// 将日志输出到游戏目录下的 trainer_log.txt
    /// </summary>
    public static class FileLogger
    {
        private static readonly string logPath;
        private static readonly object lockObj = new object();

        /// <summary>
        /// Runs once, before first use; the header Log calls already see logPath because it is
        /// assigned first.
        /// </summary>
        static FileLogger()
        {
            // 日志保存到游戏根目录
            logPath = Path.Combine(Environment.CurrentDirectory, "trainer_log.txt");
            
            // 清空旧日志
            try
            {
                if (File.Exists(logPath))
                {
                    File.Delete(logPath);
                }
                
                // 写入头部
                Log("========== 游戏修改器日志 ==========");
                Log($"时间: {DateTime.Now:yyyy/MM/dd HH:mm:ss}");
                Log($"日志文件: {logPath}");
                Log("");
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError($"[FileLogger] 初始化失败: {ex.Message}");
            }
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        public static void Log(string message)
        {
            try
            {
                lock (lockObj)
                {
                    // Example: message "x" logged at 14:05:09 becomes "[14:05:09] x" followed by
                    // CRLF.
                    string logMessage = $"[{DateTime.Now:HH:mm:ss}] {message}\r\n";
                    File.AppendAllText(logPath, logMessage);
                }
            }
            catch
            {
                // 忽略日志写入错误
            }
        }

        /// <summary>
        /// 写入错误日志
        /// </summary>
        public static void LogError(string message)
        {
            // The file line carries the tag, while the console line gets a different prefix.
            Log($"[ERROR] {message}");
            UnityEngine.Debug.LogError($"[Trainer] {message}");
        }

        /// <summary>
        /// 写入警告日志
        /// </summary>
        public static void LogWarning(string message)
        {
            Log($"[WARN] {message}");
            UnityEngine.Debug.LogWarning($"[Trainer] {message}");
        }

        /// <summary>
        /// 获取日志文件路径
        /// </summary>
        public static string GetLogPath()
        {
            return logPath;
        }
    }
}
