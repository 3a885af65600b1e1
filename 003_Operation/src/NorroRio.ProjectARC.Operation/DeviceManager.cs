/*
 * Discovers plugin types once per process. On first use it loads each DLL in the application base
 * folder, keeps those that reference this assembly, and collects their public concrete classes
 * with a public parameterless constructor. Each of the three lists instantiates the collected
 * types assignable to its interface on first access and caches them. A class implementing several
 * interfaces therefore gets a separate instance in each list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NorroRio.Communication;
using NorroRio.ProjectARC.Analyzer;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// プログラムのフォルダーにある機器モデルのプラグイン（このプログラムを参照するアセンブリ）から、
    /// ファクトリー、スキャン対象、解析を集めます。各インターフェースを実装する公開クラスを引数なしで 1 つずつ作成します。
    /// </summary>
    public static class DeviceManager
    {
        /// <summary>
        /// Lazy's default thread-safe mode runs the loader once even under concurrent first access.
        /// </summary>
        private static readonly Lazy<Type[]> _pluginTypes = new Lazy<Type[]>(LoadPluginTypes);
        private static readonly Lazy<IList<IDeviceFactory>> _factories = new Lazy<IList<IDeviceFactory>>(() => CreateInstances<IDeviceFactory>().ToList());
        private static readonly Lazy<IEnumerable<IScanable>> _scanObjects = new Lazy<IEnumerable<IScanable>>(() => CreateInstances<IScanable>().ToList());
        private static readonly Lazy<IEnumerable<IAnalyzer>> _analyzer = new Lazy<IEnumerable<IAnalyzer>>(() => CreateInstances<IAnalyzer>().ToList());

        /// <summary>
        /// 機器のファクトリーを取得します。
        /// </summary>
        public static IList<IDeviceFactory> Factories
        {
            get { return _factories.Value; }
        }

        /// <summary>
        /// 装置スキャンで機種を識別する読込みを取得します。
        /// </summary>
        public static IEnumerable<IScanable> ScanObjects
        {
            get { return _scanObjects.Value; }
        }

        /// <summary>
        /// プラグインが提供するファイルの解析を取得します。
        /// </summary>
        public static IEnumerable<IAnalyzer> Analyzer
        {
            get { return _analyzer.Value; }
        }

        private static IEnumerable<T> CreateInstances<T>()
        {
            // The query is deferred, so each caller's ToList decides when the constructors run,
            // and they run once per cached list.
            return _pluginTypes.Value.Where(r => typeof(T).IsAssignableFrom(r)).Select(r => (T)Activator.CreateInstance(r));
        }

        /// <summary>
        /// プログラムのフォルダーの DLL のうち、このプログラムを参照するものから、引数なしで作成できる公開クラスを集めます。
        /// </summary>
        private static Type[] LoadPluginTypes()
        {
            // References are matched by simple assembly name only, ignoring version and public
            // key.
            var program = typeof(DeviceManager).Assembly.GetName().Name;
            var types = new List<Type>();
            // Only the top level of the base folder is searched; subfolders are not scanned.
            foreach (var path in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(path);
                }
                catch (BadImageFormatException)
                {
                    // Files that are not .NET assemblies, such as native DLLs, are skipped; other
                    // load failures propagate to the first caller.
                    continue;
                }

                if (assembly.GetReferencedAssemblies().Any(r => r.Name == program))
                {
                    // GetExportedTypes returns public types only; IsClass excludes structs and
                    // interfaces, and GetConstructor with no arguments finds only a public
                    // parameterless constructor.
                    types.AddRange(assembly.GetExportedTypes().Where(r => r.IsClass && !r.IsAbstract && r.GetConstructor(Type.EmptyTypes) != null));
                }
            }

            return types.ToArray();
        }
    }
}
