/*
 * Holds one report output setting: the template path, output folder and file name, a suffix type
 * and the list of target days.
 */
using System;
using System.Collections.Generic;

namespace NorroRio.ProjectARC.Analyzer
{
    public class ReportConfigRecord
    {
        public string TemplateFilePath { get; set; }
        public string DirectoryPath { get; set; }
        public string FileName { get; set; }
        public SuffixType Suffix { get; set; }
        public List<DateTime> TargetDays { get; set; }

        /// <summary>
        /// Defaults the output folder to the user's Personal (Documents) folder and starts with an
        /// empty day list rather than null.
        /// </summary>
        public ReportConfigRecord()
            : this(string.Empty, Environment.GetFolderPath(Environment.SpecialFolder.Personal), string.Empty, SuffixType.None, new List<DateTime>())
        { 
        }
        public ReportConfigRecord(string templateFilePath, string directoryPath, string fileName, SuffixType suffix, List<DateTime> targetDays)
        {
            TemplateFilePath = templateFilePath;

            DirectoryPath = directoryPath;
            FileName = fileName;
            Suffix = suffix;

            // The caller's list object itself is stored, so later changes to that list show up
            // here.
            TargetDays = targetDays;
        }
    }
}
