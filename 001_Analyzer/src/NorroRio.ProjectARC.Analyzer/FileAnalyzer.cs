/*
 * Turns a set of file paths into ZipAnalyzeInfo analysis objects, and can estimate beforehand
 * whether their records fit in memory. Both static entry points group the paths by extension. .dmf
 * files are read as memory files and merged per group, and Definition.ZilFileExtension files yield
 * one info each. Any other extension goes to every IAnalyzer whose SupportExtension matches.
 * ValidateFiles sums record, marker and input-data counts into static fields and checks the record
 * total against the memory left under a fixed budget. JoinMemoryFile merges one group of memory
 * files and fills in default data, list-view and trend settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorroRio.ProjectARC.Memory;


namespace NorroRio.ProjectARC.Analyzer
{
    public class FileAnalyzer
    {
        /// <summary>
        /// Totals shared by all calls of ValidateFiles; each call resets them to zero before
        /// summing.
        /// </summary>
        static decimal _recordCount;
        static decimal _markerCount; 
        static decimal _mInputDataCount;

        /// <summary>ファイルのレコードが使用可能なメモリに収まるかを検証します。</summary>
        public static bool ValidateFiles(string[] filepaths, IAnalyzer[] analyzers, decimal currentRecordCount, decimal currentMakerCount, decimal currentMInputDataCount)
        {
            var result = true;
            _recordCount = 0;
            _markerCount = 0;
            _mInputDataCount = 0;

            try
            {
                // DMF と Zil ファイルの場合 有無を確認する
                var zipFiles = filepaths.GroupBy(r =>
                {
                    var fi = new FileInfo(r);
                    return fi.Extension;
                });
                foreach (var zipFile in zipFiles)
                {
                    if (string.Equals(zipFile.Key, ".dmf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var zipAddress = new FileAnalyzer();
                        _recordCount += zipAddress.GetMemoryRecordCount(zipFile.ToArray());
                    }
                    else if (string.Equals(zipFile.Key, Definition.ZilFileExtension, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var zipAddress = new FileAnalyzer();
                        decimal recordCount = 0;
                        decimal markerCount = 0;
                        decimal mInputDataCount = 0;

                        zipAddress.GetZilRecordCount(zipFile.ToArray(), out recordCount, out markerCount, out mInputDataCount);

                        _recordCount += recordCount;
                        _markerCount += markerCount;
                        _mInputDataCount += mInputDataCount;
                    }
                    else
                    {
                        // Each analyzer whose extension matches adds its own counts for the same
                        // group of files.
                        foreach (var analyzer in analyzers)
                        {
                            if (string.Equals(zipFile.Key, analyzer.SupportExtension, StringComparison.CurrentCultureIgnoreCase))
                            {
                                decimal recordCount = 0;
                                decimal markerCount = 0;
                                decimal mInputDataCount = 0;
                                analyzer.StoreRecordCount(zipFile.ToArray(), out recordCount, out markerCount, out mInputDataCount);

                                _recordCount += recordCount;
                                _markerCount += markerCount;
                                _mInputDataCount += mInputDataCount;
                            }
                        }
                    }
                }

                // 現在のメモリ使用状況から
                var workingMemory = 500 * 1000 * 1000;
                // The memory left is a budget of 500,000,000 bytes minus the process's current
                // working set; it becomes negative once the process already uses more than the
                // budget.
                var startMemory = System.Environment.WorkingSet;
                var reMemory = workingMemory - startMemory;
                var worksetMemory = (decimal)reMemory;

                // The estimate is 120 bytes per record: 2,000,000 records give 240,000,000 and
                // fail when less remains; the marker and input-data totals do not enter this
                // check.
                if ((_recordCount * 60 * 2) > worksetMemory)
                    result = false;
            }
            catch (Exception error)
            {
                throw error;
            }

            return result;
        }

        /// <summary>DMFファイルをを元にAnalyzerファイルを作成します。</summary>
        public static ZipAnalyzeInfo[] Read(string[] filepaths, IAnalyzer[] analyzers)
        {
            var list = new List<ZipAnalyzeInfo>();

            // DMF と Zil ファイルの場合
            var zipFiles = filepaths.GroupBy(r => 
            {
                var fi = new FileInfo(r);
                return fi.Extension;
            });
            // GroupBy keeps the order in which each extension first appears, so results are listed
            // by group rather than in path order.
            foreach (var zipFile in zipFiles)
            {
                if (string.Equals(zipFile.Key, ".dmf", StringComparison.CurrentCultureIgnoreCase))
                {
                    var zipAddress = new FileAnalyzer();
                    var infos = zipAddress.AnalyzeMemory(zipFile.ToArray());
                    foreach (var info in infos)
                    {
                        // Memory-file and analyzer results are initialized here, while Zil infos
                        // are added as ReadFile returns them.
                        info.Initialize();
                    }
                    list.AddRange(infos);
                }
                else if (string.Equals(zipFile.Key, Definition.ZilFileExtension, StringComparison.CurrentCultureIgnoreCase))
                {
                    var zipAddress = new FileAnalyzer();
                    list.AddRange(zipAddress.AnalyzeZil(zipFile.ToArray()));
                }
                else
                {
                    foreach (var analyzer in analyzers)
                    {
                        if (string.Equals(zipFile.Key, analyzer.SupportExtension, StringComparison.CurrentCultureIgnoreCase))
                        {
                            var infos = analyzer.Analyze(zipFile.ToArray());
                            foreach (var info in infos)
                            {
                                info.Initialize();
                            }
                            list.AddRange(infos);
                        }
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>dmfファイルに記録されているレコード数を取得します</summary>
        /// <param name="files">取込元のファイルパス</param>
        public decimal GetMemoryRecordCount(string[] files)
        {
            decimal recordCount = 0;

            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                // A missing file or a wrong extension aborts the whole count with an exception
                // instead of skipping that file.
                if (!fileInfo.Exists)
                    throw new FileNotFoundException();

                if (!string.Equals(fileInfo.Extension, ".dmf", StringComparison.CurrentCultureIgnoreCase))
                    throw new NotSupportedException();

                // 読み込み
                recordCount += NorroRio.ProjectARC.Memory.MemoryFile.GetRecordCount(file);
            }

            return recordCount;
        }

        /// <summary>zilファイルに記録されているレコード数を取得します</summary>
        /// <param name="files">取込元のファイルパス</param>
        public void GetZilRecordCount(string[] files, out decimal recordCount, out decimal markerCount, out decimal mInputDataCount)
        {
            recordCount = 0;
            markerCount = 0;
            mInputDataCount = 0;

            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                if (!fileInfo.Exists)
                    throw new FileNotFoundException();

                if (!string.Equals(fileInfo.Extension, Definition.ZilFileExtension, StringComparison.CurrentCultureIgnoreCase))
                    throw new NotSupportedException();

                // 読み込み
                decimal fileRecordCount, fileMarkerCount, fileMInputDataCount;
                // Per-file totals are summed, so an empty files array leaves all three outputs at
                // zero.
                ZipAnalyzeInfo.GetRecordCount(file, out fileRecordCount, out fileMarkerCount, out fileMInputDataCount);

                recordCount += fileRecordCount;
                markerCount += fileMarkerCount;
                mInputDataCount += fileMInputDataCount;
            }
        }

        /// <summary>dmfファイルのレコードは分析情報に変換する</summary>
        /// <param name="files">取込元のファイルパス</param>
        public ZipAnalyzeInfo[] AnalyzeMemory(string[] files)
        {
            // Keyed by path, so a path listed twice makes Dictionary.Add throw ArgumentException.
            var memories = new Dictionary<string, MemoryFile>();

            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                if (!fileInfo.Exists)
                    throw new FileNotFoundException();

                if (!string.Equals(fileInfo.Extension, ".dmf", StringComparison.CurrentCultureIgnoreCase))
                    throw new NotSupportedException();

                // 読み込み
                memories.Add(file, MemoryFile.Read(file));
            }

            var analyzerInfos = new List<ZipAnalyzeInfo>();

            // Files are merged only when group name, number of data definitions and interval all
            // match; the key joins these three as text.
            var groups = memories.GroupBy(r => r.Value.Header.Group.Name + r.Value.Header.Data.Records.Length.ToString() + r.Value.Interval);
            foreach (var cycle in groups)
            {
                if (0 < cycle.Count())
                {
                    // Each group becomes one ZipAnalyzeInfo that also lists every source file it
                    // came from.
                    var info = JoinMemoryFile(cycle.Select(r => r.Value).ToArray());
                    info.Files.AddRange(cycle.Select(r => new FileInfo(r.Key)));

                    analyzerInfos.Add(info);
                }
            }

            return analyzerInfos.ToArray();
        }

        /// <summary>zipファイルのレコードは分析情報に変換する</summary>
        /// <param name="files">取込元のファイルパス</param>
        public ZipAnalyzeInfo[] AnalyzeZil(string[] files)
        {
            var zips = new List<ZipAnalyzeInfo>();

            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                if (!fileInfo.Exists)
                    throw new FileNotFoundException();

                if (!string.Equals(fileInfo.Extension, Definition.ZilFileExtension, StringComparison.CurrentCultureIgnoreCase))
                    throw new NotSupportedException();

                // Each Zil file yields its own info; files of this extension are not merged.
                zips.Add(ZipAnalyzeInfo.ReadFile(file));
            }

            return zips.ToArray();
        }

        /// <summary>
        /// Merges one group of memory files into one analysis info; every file needs at least one
        /// record, because First() on each file's records decides the ordering.
        /// </summary>
        ZipAnalyzeInfo JoinMemoryFile(MemoryFile[] memories)
        {
            // The merged file uses the shortest interval among its inputs.
            var interval = memories.Min(r => r.Interval);

            var newDatas = new List<DataHeaderRecord>();
            // Definitions are collected newest file first and each data number is kept once, so
            // the newest file's definition wins. Example: older file A has numbers 1,2 and newer
            // file B has 2,3, giving the merged order 2,3,1.
            foreach (var memory in memories.OrderByDescending(r => r.Records.First().Time))
            {
                foreach (var data in memory.Header.Data.Records)
                {
                    if (!newDatas.Any(r => r.Number == data.Number))
                    {
                        newDatas.Add(data);
                    }
                }
            }
            // The group information is taken from the first file in the given array, not from the
            // newest or the oldest file.
            var header = new MemoryHeader(memories.First().Header.Group, new DataHeader(newDatas));
            var newFile = new MemoryFile(interval, header);

            // Records are visited oldest file first and a time already present is skipped, so for
            // a repeated timestamp the older file's record is kept.
            foreach (var record in memories.OrderBy(r => r.Records.First().Time).SelectMany(r => r.Records.Select(r2 => new { Header = r.Header, Data = r2 })))
            {
                if (!newFile.Records.Any(r => r.Time == record.Data.Time))
                {
                    // Values are realigned to the merged definition order. With the example above,
                    // a record from A holding numbers 1 and 2 becomes [2, NaN, 1], where the
                    // missing number gets NaN, normal status and no alarm.
                    var datas = new MemoryData[header.Data.Records.Length];
                    var newRecord = new MemoryRecord(record.Data.Time, datas);
                    for (var i = 0; i < datas.Length; i++)
                    {
                        var data = record.Data.Datas.FirstOrDefault(r => r.DataNumber == header.Data.Records[i].Number);
                        if (null != data)
                        {
                            datas[i] = data;
                        }
                        else
                        {
                            datas[i] = new MemoryData(header.Data.Records[i].Number, double.NaN, DataStatus.Normal, MemoryDataAlarm.None);
                        }
                    }
                    newFile.Records.Add(newRecord);
                }
            }
            // ソート
            newFile.Records.Sort((r1, r2) => r1.Time.CompareTo(r2.Time));

            var zip = new ZipAnalyzeInfo(newFile);
            // The display file name is the group name of the file whose first record is the
            // oldest.
            zip.AnalyzeFileConfig.FileName = memories.OrderBy(r => r.Records.First().Time).First().Header.Group.Name;

            // 取得データ
            var sn = 1;
            // One data configuration per merged definition, numbered from 1 in merged order; the
            // list-view interval is set to the merged interval in seconds.
            foreach (var data in header.Data.Records)
            {
                var config = new DataConfigRecord(sn, data.Number);
                config.DataName = data.Name;
                config.Unit = data.Unit;
                config.Format = data.Format;
                zip.AnalyzeFileConfig.Datas.Add(config);

                sn++;
            }

            // リストビュー
            zip.ListViewConfig.Interval = (decimal)newFile.Interval.TotalSeconds;

            // トレンド
            sn = 1;
            // One trend series per definition, numbered from 1 and visible, so every merged value
            // is plotted at first.
            foreach (var data in header.Data.Records)
            {
                var config = new TrendSeriesConfigRecord(sn);
                config.DataName = data.Name;
                config.Visible = true;

                zip.TrendConfig.Series.Records.Add(config);

                sn++;
            }

            return zip;
        }
    }
}
