/*
 * Sets up the add-on once at start: it logs progress and hooks assembly resolution so that
 * referenced libraries can be read from resources embedded in this assembly. It then creates a
 * named scene object carrying the MiChangShengTrainer component and marks it to survive scene
 * loads. Unload destroys that object if one was created; the resolver handler stays registered.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace MiChangShengMod
{
    public static class Loader
    {
        /// <summary>
        /// Holds the object created by Load so that Unload can destroy it; null until Load runs.
        /// </summary>
        private static GameObject _loaderObject;

        public static void Load()
        {
            try
            {
                FileLogger.Log("[Loader] 开始加载修改器...");
            }
            catch (Exception ex)
            {
                FileLogger.Log($"[Loader] 初始化失败: {ex.Message}");
                return;
            }
            
            FileLogger.Log("[Loader] 开始加载修改器...");
            
            // 注册程序集解析器，确保嵌入的 DLL 能被正确加载
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var assemblyName = new AssemblyName(args.Name);
                string resourceName = "MiChangShengMod." + assemblyName.Name + ".dll";
                
                FileLogger.Log($"[AssemblyResolve] 尝试加载: {assemblyName.Name}");
                
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        FileLogger.Log($"[AssemblyResolve] 未找到嵌入资源: {resourceName}");
                        // Returning null reports that this handler cannot supply the assembly.
                        return null;
                    }
                    byte[] assemblyData = new byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);
                    FileLogger.Log($"[AssemblyResolve] 成功加载: {resourceName} ({assemblyData.Length} 字节)");
                    return Assembly.Load(assemblyData);
                }
            };
            
            FileLogger.Log("[Loader] 程序集解析器已注册");

            _loaderObject = new GameObject("MiChangShengTrainer");
            _loaderObject.AddComponent<MiChangShengTrainer>();
            // Without this, the object and its component would be destroyed on the next scene
            // load.
            UnityEngine.Object.DontDestroyOnLoad(_loaderObject);

            FileLogger.Log("[Loader] 修改器加载完成！");
            UnityEngine.Debug.Log("[Trainer] Loader initialized successfully!");
        }

        public static void Unload()
        {
            if (_loaderObject != null)
            {
                UnityEngine.Object.Destroy(_loaderObject);
                FileLogger.Log("[Loader] 修改器已卸载");
            }
            UnityEngine.Debug.Log("[Trainer] Unloaded.");
        }
    }
}
