/*
 * Saves a list of entries one after another into a single file stream and loads them back the same
 * way. Each CompressEntry writes or reads its own part of the shared stream, so Read must see the
 * Targets in the same order and number as Write did. Read leaves the entries as they are when the
 * file does not exist.
 */
using System.Collections.Generic;
using System.IO;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 圧縮ユーティリティクラス
    /// </summary>
    public class Compress
    {
        /// <summary>
        /// 圧縮対象
        /// </summary>
        private List<CompressEntry> _targets;

        /// <summary>
        /// 圧縮対象
        /// </summary>
        public List<CompressEntry> Targets
        {
            get { return _targets; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Compress()
        {
            _targets = new List<CompressEntry>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targets">圧縮対象</param>
        public Compress(IEnumerable<CompressEntry> targets)
            : this()
        {
            // Entries are added in enumeration order, which becomes the order they are written and
            // read.
            _targets.AddRange(targets);
        }

        /// <summary>
        /// 圧縮
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void Write(string filePath)
        {
            // FileMode.Create replaces any existing file, and FileShare.None blocks other opens
            // while writing.
            FileStream stream = File.Open(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            try
            {
                foreach (CompressEntry target in Targets)
                {
                    target.Write(stream);
                }
            }
            finally
            {
                // The finally block closes the stream even if an entry's Write throws.
                stream.Close();
                stream.Dispose();
            }
        }

        /// <summary>
        /// 解凍
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void Read(string filePath)
        {
            FileInfo info = new FileInfo(filePath);
            if (info.Exists)
            {
                // The file is opened for read and write with no sharing, so a file held open
                // elsewhere makes this throw.
                FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                try
                {
                    foreach (CompressEntry target in Targets)
                    {
                        // Each entry starts reading where the previous one stopped in the shared
                        // stream.
                        target.Read(stream);
                    }
                }
                finally
                {
                    stream.Close();
                    stream.Dispose();
                }
            }
            // もし存在しなかったら、何もしない
        }
    }
}
