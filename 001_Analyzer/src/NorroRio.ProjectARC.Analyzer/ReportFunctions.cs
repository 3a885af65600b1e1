/*
 * Resolves named report values from a memory file's recorded measurements. The Daily and Monthly
 * tables each pair a name with a function that takes the report info and a string argument map and
 * returns a boxed value or null. Most functions first narrow the arguments to the keys they
 * understand. They then work over the records whose time falls on the report's day (daily) or in
 * its year and month (monthly), optionally narrowed by day, hour and a data number. The data
 * number is resolved to a position in the header's data records, and that position selects the
 * matching entry in each record's Datas. The Time functions reuse the Max and Min aggregates and
 * then search for the first record holding that value, and the Name functions build on the Time
 * functions to map the winning position back to a header name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Memory;
using NorroRio.Extensions;

namespace NorroRio.ProjectARC.Analyzer {
    public static class ReportFunctions {
        /// <summary>
        /// Daily lookups, under the same nine names as Monthly; the daily implementations scope
        /// records to the calendar day of the report time.
        /// </summary>
        public static readonly ReportFunction[] Daily = {
            new ReportFunction("ReportTime", GetReportTime),
            new ReportFunction("GetData", GetDailyData),
            new ReportFunction("Max", GetDailyMaxData),
            new ReportFunction("Min", GetDailyMinData),
            new ReportFunction("Average", GetDailyAverageData),
            new ReportFunction("MaxTime", GetDailyMaxDataTime),
            new ReportFunction("MinTime", GetDailyMinDataTime),
            new ReportFunction("MaxName", GetDailyMaxDataName),
            new ReportFunction("MinName", GetDailyMinDataName)
        };

        /// <summary>
        /// Monthly counterparts scope records to the report's year and month and also accept a Day
        /// argument.
        /// </summary>
        public static readonly ReportFunction[] Monthly = {
            new ReportFunction("ReportTime", GetReportTime),
            new ReportFunction("GetData", GetMonthlyData),
            new ReportFunction("Max", GetMonthlyMaxData),
            new ReportFunction("Min", GetMonthlyMinData),
            new ReportFunction("Average", GetMonthlyAverageData),
            new ReportFunction("MaxTime", GetMonthlyMaxDataTime),
            new ReportFunction("MinTime", GetMonthlyMinDataTime),
            new ReportFunction("MaxName", GetMonthlyMaxDataName),
            new ReportFunction("MinName", GetMonthlyMinDataName)
        };

        /// <summary>
        /// Shared by both tables; ignores args and returns the report time.
        /// </summary>
        private static object GetReportTime(ReportInfo info, IDictionary<string, string> args) {
            return info.Time;
        }

        /// <summary>
        /// Returns a new dictionary with only the entries whose key is in keys, compared with
        /// case-sensitive string equality. For example, {DataNo:2, Hour:5, Minute:0} filtered by
        /// DataNo and Hour keeps DataNo and Hour only.
        /// </summary>
        private static IDictionary<string, string> GetFilteringArgs(IDictionary<string, string> args, params string[] keys) {
            return args.Where(r => keys.Contains(r.Key)).ToDictionary(r => r.Key, r => r.Value);
        }

        #region Daily
        /// <summary>
        /// Returns one column's value at an exact time on the report day. It returns null when any
        /// of the four arguments is missing or not an Int32, the data number matches no header
        /// record, no record has that time, or the entry's status is not Success.
        /// </summary>
        private static object GetDailyData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Hour", "Minute", "Second");
            bool hasDataNo = newArgs.TryGetValue("DataNo", out string dataNoString);
            Boolean hasHour = newArgs.TryGetValue("Hour", out String hourString);
            Boolean hasMinute = newArgs.TryGetValue("Minute", out String minuteString);
            Boolean hasSecond = newArgs.TryGetValue("Second", out String secondString);
            if (hasDataNo && hasHour && hasMinute && hasSecond) {
                Boolean isDataNoValid = Int32.TryParse(dataNoString, out Int32 dataNo);
                Boolean isHourValid = Int32.TryParse(hourString, out Int32 hour);
                Boolean isMinuteValid = Int32.TryParse(minuteString, out Int32 minute);
                Boolean isSecondValid = Int32.TryParse(secondString, out Int32 second);
                if (isDataNoValid && isHourValid && isMinuteValid && isSecondValid) {
                    // The position of the header record with this number also indexes each
                    // record's Datas below, so the code relies on Datas being in header order.
                    Int32 index = info.MemoryFile.Header.Data.Records.IndexOf(r => r.Number == dataNo);
                    if (index > -1) {
                        // Hour, minute and second go straight into the DateTime constructor, so
                        // they must lie in 0–23 and 0–59; the date part comes from info.Time.
                        DateTime time = new DateTime(info.Time.Year, info.Time.Month, info.Time.Day, hour, minute, second);

                        // Record times are cut to whole seconds before comparing, so a record at
                        // 08:15:30.250 matches Hour 8, Minute 15, Second 30; the first such record
                        // in file order is used.
                        MemoryRecord memoryRecord = info.MemoryFile.Records.FirstOrDefault(r => new DateTime(r.Time.Year, r.Time.Month, r.Time.Day, r.Time.Hour, r.Time.Minute, r.Time.Second) == time);
                        if (memoryRecord != null) {
                            MemoryData memoryData = memoryRecord.Datas[index];
                            // Any other status ends in the null result below.
                            if (memoryData.Status == DataStatus.Success) {
                                return memoryRecord.Datas[index].Data;
                            } else {
                                memoryData.Status.ToDisplay();
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes each record's maximum over its successful entries, then the largest of those.
        /// Records with no successful entry give null, which the nullable Max skips, and the result
        /// is null when nothing remains. With DataNo resolved, each record holds one column, so
        /// this is that column's peak; without it, this is the peak over every column.
        /// </summary>
        private static object GetDailyMaxData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Hour");
            var records = GetDailyFilteringRecords(info, newArgs);
            var maxDataRecord = records.Max(r => {
                var curDatas = r.Datas.Where(r2 => r2.Status == DataStatus.Success);
                if (!curDatas.Any()) {
                    return null;
                } else {
                    return (Double?)curDatas.Max(r2 => r2.Data);
                }
            });
            return maxDataRecord;
        }

        /// <summary>
        /// Mirror of GetDailyMaxData with Min at both levels; null when the filtered day has no
        /// successful entry.
        /// </summary>
        private static object GetDailyMinData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Hour");
            var records = GetDailyFilteringRecords(info, newArgs);
            var minDataRecord = records.Min(r => {
                var curDatas = r.Datas.Where(r2 => r2.Status == DataStatus.Success);
                if (!curDatas.Any()) {
                    return null;
                } else {
                    return (Double?)curDatas.Min(r2 => r2.Data);
                }
            });
            return minDataRecord;
        }

        /// <summary>
        /// Averages the per-record averages, not the raw values. Record A with 2 and 4 gives 3, and
        /// record B with 9 gives 9, so the result is 6 rather than 5. Records with no successful
        /// entry give null and are left out. With DataNo each record has a single entry, and both
        /// ways agree.
        /// </summary>
        private static object GetDailyAverageData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Hour");
            var records = GetDailyFilteringRecords(info, newArgs);
            var averageRecord = records.Average(r => {
                var curDatas = r.Datas.Where(r2 => r2.Status == DataStatus.Success);
                if (!curDatas.Any()) {
                    return null;
                } else {
                    return (Double?)curDatas.Average(r2 => r2.Data);
                }
            });
            return averageRecord;
        }

        /// <summary>
        /// Returns the time of the first record, in file order, with a successful entry exactly
        /// equal to the daily maximum; null when there is no maximum or no match.
        /// </summary>
        private static object GetDailyMaxDataTime(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Hour");
            // The aggregate comes back as a boxed Double?, so the pattern matches only when it
            // holds a value; a null maximum skips the search.
            if (GetDailyMaxData(info, newArgs) is Double maxData) {
                // The records are rebuilt from the same filtered args, so the search covers the
                // set the maximum came from.
                var records = GetDailyFilteringRecords(info, newArgs);
                var maxRecord = records.FirstOrDefault(r => r.Datas.Where(r2 => r2.Status == DataStatus.Success).Any(r2 => r2.Data == maxData));
                if (maxRecord != null) {
                    return maxRecord.Time;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetDailyMaxDataTime, keyed on the daily minimum.
        /// </summary>
        private static object GetDailyMinDataTime(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Hour");
            if (GetDailyMinData(info, newArgs) is Double minData) {
                var records = GetDailyFilteringRecords(info, newArgs);
                var minRecord = records.FirstOrDefault(r => r.Datas.Where(r2 => r2.Status == DataStatus.Success).Any(r2 => r2.Data == minData));
                if (minRecord != null) {
                    return minRecord.Time;
                }
            }
            return null;
        }

        /// <summary>
        /// Names the column holding the day's peak across all columns: DataNo is dropped here, so
        /// only Hour narrows the search.
        /// </summary>
        private static object GetDailyMaxDataName(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "Hour");
            if (GetDailyMaxDataTime(info, newArgs) is DateTime maxDataTime) {
                var records = GetDailyFilteringRecords(info, newArgs);
                // Full times are compared, so this finds the first record at the time
                // GetDailyMaxDataTime returned.
                var maxRecord = records.FirstOrDefault(r => r.Time == maxDataTime);
                if (maxRecord != null) {
                    var maxData = maxRecord.Datas.Where(r => r.Status == DataStatus.Success).Max(r => r.Data);
                    // The header position is the first entry in that record whose value equals its
                    // successful maximum; ElementAtOrDefault gives null for a position outside the
                    // header list, which ends in a null result.
                    var index = maxRecord.Datas.IndexOf(r => r.Data == maxData);
                    var dataHeaderRecord = info.MemoryFile.Header.Data.Records.ElementAtOrDefault(index);
                    if (dataHeaderRecord != null) {
                        return dataHeaderRecord.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps as GetDailyMaxDataName, using the minimum.
        /// </summary>
        private static object GetDailyMinDataName(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "Hour");
            if (GetDailyMinDataTime(info, newArgs) is DateTime minDataTime) {
                var records = GetDailyFilteringRecords(info, newArgs);
                var minRecord = records.FirstOrDefault(r => r.Time == minDataTime);
                if (minRecord != null) {
                    var minData = minRecord.Datas.Where(r => r.Status == DataStatus.Success).Min(r => r.Data);
                    var index = minRecord.Datas.IndexOf(r => r.Data == minData);
                    var dataHeaderRecord = info.MemoryFile.Header.Data.Records.ElementAtOrDefault(index);
                    if (dataHeaderRecord != null) {
                        return dataHeaderRecord.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a deferred query, so each enumeration re-reads info.MemoryFile.Records and
        /// creates the projected records anew. The day filter always applies. An Hour or DataNo
        /// that is absent or not an Int32 adds no filter, and an unknown data number leaves all
        /// columns in place.
        /// </summary>
        private static IEnumerable<MemoryRecord> GetDailyFilteringRecords(ReportInfo info, IDictionary<string, string> args) {
            var records = info.MemoryFile.Records.AsEnumerable();
            records = records.Where(r => r.Time.Date == info.Time.Date);
            if (args.TryGetValue("Hour", out String hourString)) {
                if (Int32.TryParse(hourString, out Int32 hour)) {
                    records = records.Where(r => r.Time.Hour == hour);
                }
            }
            if (args.TryGetValue("DataNo", out String dataNoString)) {
                if (Int32.TryParse(dataNoString, out Int32 dataNo)) {
                    var index = info.MemoryFile.Header.Data.Records.IndexOf(r => r.Number == dataNo);
                    if (index > -1) {
                        // Each record becomes a new MemoryRecord that keeps its time and only the
                        // chosen entry, so callers aggregate over that column alone.
                        records = records.Select(r => new MemoryRecord(r.Time, new MemoryData[] { r.Datas[index] }));
                    }
                }
            }
            return records;
        }
        #endregion

        #region Monthly
        /// <summary>
        /// Monthly form of GetDailyData that also needs Day; the target time takes the report's
        /// year and month plus that day.
        /// </summary>
        private static object GetMonthlyData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Day", "Hour", "Minute", "Second");
            Boolean hasDataNo = newArgs.TryGetValue("DataNo", out String dataNoString);
            Boolean hasDay = newArgs.TryGetValue("Day", out String dayString);
            Boolean hasHour = newArgs.TryGetValue("Hour", out String hourString);
            Boolean hasMinute = newArgs.TryGetValue("Minute", out String minuteString);
            Boolean hasSecond = newArgs.TryGetValue("Second", out String secondString);
            if (hasDataNo && hasDay && hasHour && hasMinute && hasSecond) {
                Boolean isDataNoValid = Int32.TryParse(dataNoString, out Int32 dataNo);
                Boolean isDayValid = Int32.TryParse(dayString, out Int32 day);
                Boolean isHourValid = Int32.TryParse(hourString, out Int32 hour);
                Boolean isMinuteValid = Int32.TryParse(minuteString, out Int32 minute);
                Boolean isSecondValid = Int32.TryParse(secondString, out Int32 second);
                if (isDataNoValid && isDayValid && isHourValid && isMinuteValid && isSecondValid) {
                    Int32 index = info.MemoryFile.Header.Data.Records.IndexOf(r => r.Number == dataNo);
                    // Day is checked against the month's length, so Day 31 in a 30-day month
                    // returns null instead of reaching the DateTime constructor; hour, minute and
                    // second must still fit the constructor's ranges.
                    if (index > -1 && day >= 1 && day <= DateTime.DaysInMonth(info.Time.Year, info.Time.Month)) {
                        DateTime time = new DateTime(info.Time.Year, info.Time.Month, day, hour, minute, second);
                        MemoryRecord memoryRecord = info.MemoryFile.Records.FirstOrDefault(r => new DateTime(r.Time.Year, r.Time.Month, r.Time.Day, r.Time.Hour, r.Time.Minute, r.Time.Second) == time);
                        // A record at that time whose entry is not Success also yields null.
                        if (memoryRecord != null && memoryRecord.Datas[index].Status == DataStatus.Success) {
                            return memoryRecord.Datas[index].Data;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same two-level Max as GetDailyMaxData, over the month's records narrowed by Day, Hour
        /// and DataNo.
        /// </summary>
        private static object GetMonthlyMaxData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Day", "Hour");
            var records = GetMonthlyFilteringRecords(info, newArgs);
            var maxDataRecord = records.Max(r => {
                var curDatas = r.Datas.Where(r2 => r2.Status == DataStatus.Success);
                if (!curDatas.Any()) {
                    return null;
                } else {
                    return (Double?)curDatas.Max(r2 => r2.Data);
                }
            });
            return maxDataRecord;
        }

        /// <summary>
        /// Same two-level Min as the daily version, over the month's records.
        /// </summary>
        private static object GetMonthlyMinData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Day", "Hour");
            var records = GetMonthlyFilteringRecords(info, newArgs);
            var minDataRecord = records.Min(r => {
                var curDatas = r.Datas.Where(r2 => r2.Status == DataStatus.Success);
                if (!curDatas.Any()) {
                    return null;
                } else {
                    return (Double?)curDatas.Min(r2 => r2.Data);
                }
            });
            return minDataRecord;
        }

        /// <summary>
        /// Average of per-record averages over successful entries, as in GetDailyAverageData.
        /// </summary>
        private static object GetMonthlyAverageData(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Day", "Hour");
            var records = GetMonthlyFilteringRecords(info, newArgs);
            var averageRecord = records.Average(r => {
                var curDatas = r.Datas.Where(r2 => r2.Status == DataStatus.Success);
                if (!curDatas.Any()) {
                    return null;
                } else {
                    return (Double?)curDatas.Average(r2 => r2.Data);
                }
            });
            return averageRecord;
        }

        /// <summary>
        /// Returns the time of the first record in the filtered month with a value equal to the
        /// monthly maximum.
        /// </summary>
        private static object GetMonthlyMaxDataTime(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Day", "Hour");
            if (GetMonthlyMaxData(info, newArgs) is Double maxData) {
                var records = GetMonthlyFilteringRecords(info, newArgs);
                // Entries are matched by value alone here, whatever their status.
                var maxRecord = records.FirstOrDefault(r => r.Datas.Any(r2 => r2.Data == maxData));
                if (maxRecord != null) {
                    return maxRecord.Time;
                }
            }
            return null;
        }

        private static object GetMonthlyMinDataTime(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "DataNo", "Day", "Hour");
            if (GetMonthlyMinData(info, newArgs) is Double minData) {
                var records = GetMonthlyFilteringRecords(info, newArgs);
                var minRecord = records.FirstOrDefault(r => r.Datas.Any(r2 => r2.Data == minData));
                if (minRecord != null) {
                    return minRecord.Time;
                }
            }
            return null;
        }

        /// <summary>
        /// Names the column holding the month's peak across all columns; DataNo is dropped, and Day
        /// (with Hour) narrows the search.
        /// </summary>
        private static object GetMonthlyMaxDataName(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "Day", "Hour");
            if (GetMonthlyMaxDataTime(info, newArgs) is DateTime maxDataTime) {
                var records = GetMonthlyFilteringRecords(info, newArgs);
                var maxRecord = records.FirstOrDefault(r => r.Time == maxDataTime);
                if (maxRecord != null) {
                    // This record's maximum is taken over all its entries, whatever their status,
                    // and the first entry with that value gives the header position.
                    var maxData = maxRecord.Datas.Max(r => r.Data);
                    var index = maxRecord.Datas.IndexOf(r => r.Data == maxData);
                    var dataHeaderRecord = info.MemoryFile.Header.Data.Records.ElementAtOrDefault(index);
                    if (dataHeaderRecord != null) {
                        return dataHeaderRecord.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps as GetMonthlyMaxDataName, using the minimum.
        /// </summary>
        private static object GetMonthlyMinDataName(ReportInfo info, IDictionary<string, string> args) {
            var newArgs = GetFilteringArgs(args, "Day", "Hour");
            if (GetMonthlyMinDataTime(info, newArgs) is DateTime minDataTime) {
                var records = GetMonthlyFilteringRecords(info, newArgs);
                var minRecord = records.FirstOrDefault(r => r.Time == minDataTime);
                if (minRecord != null) {
                    var minData = minRecord.Datas.Min(r => r.Data);
                    var index = minRecord.Datas.IndexOf(r => r.Data == minData);
                    var dataHeaderRecord = info.MemoryFile.Header.Data.Records.ElementAtOrDefault(index);
                    if (dataHeaderRecord != null) {
                        return dataHeaderRecord.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Deferred query over the report's year and month; Day narrows it to one day, and DataNo
        /// to one column, as in GetDailyFilteringRecords.
        /// </summary>
        private static IEnumerable<MemoryRecord> GetMonthlyFilteringRecords(ReportInfo info, IDictionary<string, string> args) {
            var records = info.MemoryFile.Records.AsEnumerable();
            records = records.Where(r => r.Time.Year == info.Time.Year && r.Time.Month == info.Time.Month);
            if (args.TryGetValue("Day", out String dayString)) {
                if (Int32.TryParse(dayString, out Int32 day)) {
                    records = records.Where(r => r.Time.Day == day);
                    // Hour is read only inside the Day branch, so an Hour without a valid Day
                    // leaves the whole month in place. With Day 3 and Hour 14, only records from
                    // 14:00 to 14:59 on the 3rd remain.
                    if (args.TryGetValue("Hour", out String hourString)) {
                        if (Int32.TryParse(hourString, out Int32 hour)) {
                            records = records.Where(r => r.Time.Hour == hour);
                        }
                    }
                }
            }
            // Same column projection as the daily filter; an unknown data number keeps every
            // column.
            if (args.TryGetValue("DataNo", out String dataNoString)) {
                if (Int32.TryParse(dataNoString, out Int32 dataNo)) {
                    var index = info.MemoryFile.Header.Data.Records.IndexOf(r => r.Number == dataNo);
                    if (index > -1) {
                        records = records.Select(r => new MemoryRecord(r.Time, new MemoryData[] { r.Datas[index] }));
                    }
                }
            }
            return records;
        }
        #endregion
    }
}
