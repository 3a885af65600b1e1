using System;
using System.Collections.Generic;
using System.Linq;
using NorroRio.ProjectARC.Analyzer;

namespace NorroRio.ProjectARC.Operation
{
    public static partial class DeviceManager
    {
        private static readonly Lazy<IEnumerable<IAnalyzer>> _analyzer = new Lazy<IEnumerable<IAnalyzer>>(() => CreateInstances<IAnalyzer>().ToList());

        /// <summary>
        /// プラグインが提供するファイルの解析を取得します。
        /// </summary>
        public static IEnumerable<IAnalyzer> Analyzer
        {
            get { return _analyzer.Value; }
        }
    }
}
