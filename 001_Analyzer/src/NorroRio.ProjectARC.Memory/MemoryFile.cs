/*
 * Stores timed measurement records in a binary stream: a header describing the group and each data
 * channel, then length-prefixed records appended one at a time. SerielizeHeader produces the bytes
 * that go before the records, and WriteRecord appends each MemoryRecord's own serialized form at
 * the end of the stream. Read and GetRecordCount both start with DeserializeHeader, which leaves
 * the stream on the first record. They then walk the records with ReadRecordBody until a clean
 * end. WriteString and ReadString give strings one encoding, shared with MemoryRecord.Serialize,
 * so the field order in every writer and its reader must stay mirrored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NorroRio.ProjectARC.Memory
{
    /// <summary>
    /// データメモリファイル (.dmf) を表します。
    /// </summary>
    /// <remarks>
    /// ファイルはヘッダの後に <see cref="MemoryRecord.Serialize"/> のレコードを記録順に並べたものです (数値はリトルエンディアン)。
    /// ヘッダ: 識別子 "DMF1" (ASCII 4 バイト), 記録間隔 (Int64 Ticks), グループ番号 (Int32), グループ名 (文字列),
    /// データ数 (Int32), データ毎に データ番号 (Int32), データ名 (文字列), 単位 (文字列), 表示形式 (Int32)。
    /// レコード: 以降のバイト数 (Int32), 記録時刻 (Int64 <see cref="DateTime.ToBinary"/>), データ数 (Int32),
    /// データ毎に データ番号 (Int32), 値 (Double), 状態 (Int32), 警報 (Int32), 警報1～4の略称 (文字列)。
    /// 文字列: UTF-8 のバイト数 (Int32, null は -1), UTF-8 のバイト列。
    /// </remarks>
    public class MemoryFile
    {
        /// <summary>
        /// ファイルの識別子
        /// </summary>
        private static readonly byte[] Signature = Encoding.ASCII.GetBytes("DMF1");

        /// <summary>
        /// 記録間隔を取得します。
        /// </summary>
        public TimeSpan Interval
        {
            get;
            private set;
        }

        /// <summary>
        /// ヘッダを取得します。
        /// </summary>
        public MemoryHeader Header
        {
            get;
            private set;
        }

        /// <summary>
        /// レコード一覧を取得します。
        /// </summary>
        public List<MemoryRecord> Records
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="interval">記録間隔</param>
        /// <param name="header">ヘッダ</param>
        public MemoryFile(TimeSpan interval, MemoryHeader header)
        {
            this.Interval = interval;
            this.Header = header;
            // Records is filled only by Read. WriteRecord writes to the stream without adding to
            // this list, and SerielizeHeader does not look at it.
            this.Records = new List<MemoryRecord>();
        }

        /// <summary>
        /// ヘッダをファイル先頭のバイト列に変換します。
        /// </summary>
        /// <returns>ヘッダのバイト列</returns>
        public byte[] SerielizeHeader()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // The order written here is the order DeserializeHeader reads back, so moving or
                // adding a field means changing both.
                writer.Write(Signature);
                writer.Write(this.Interval.Ticks);
                writer.Write(this.Header.Group.Number);
                WriteString(writer, this.Header.Group.Name);
                writer.Write(this.Header.Data.Records.Length);
                foreach (var record in this.Header.Data.Records)
                {
                    writer.Write(record.Number);
                    WriteString(writer, record.Name);
                    WriteString(writer, record.Unit);
                    writer.Write((int)record.Format);
                }
                writer.Flush();

                // ToArray is taken before the using blocks dispose the writer and stream, and it
                // copies the whole buffer whatever the current position is.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// ストリームの現在位置からヘッダを読み込みます。ストリームは最初のレコードの位置まで進みます。
        /// </summary>
        /// <param name="stream">読み込むストリーム</param>
        /// <returns>ヘッダを読み込んだデータメモリファイル (レコードなし)</returns>
        /// <exception cref="InvalidDataException">データメモリファイルではない場合</exception>
        /// <exception cref="EndOfStreamException">ヘッダが途中で終わっている場合</exception>
        public static MemoryFile DeserializeHeader(Stream stream)
        {
            // leaveOpen is true, so disposing this reader leaves the caller's stream open. Read
            // and GetRecordCount keep reading records from the same stream afterwards.
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                // ReadBytes throws EndOfStreamException on a stream shorter than four bytes, so a
                // too-short file is reported as truncated rather than as the wrong format.
                var signature = ReadBytes(reader, Signature.Length);
                for (int i = 0; i < Signature.Length; i++)
                {
                    if (signature[i] != Signature[i])
                        throw new InvalidDataException();
                }

                // The interval is stored as raw ticks, e.g. 10,000,000 for one second.
                var interval = TimeSpan.FromTicks(reader.ReadInt64());
                var group = new GroupHeader(reader.ReadInt32(), ReadString(reader));

                // The count comes straight from the file; a negative value makes the array
                // allocation throw OverflowException.
                var records = new DataHeaderRecord[reader.ReadInt32()];
                for (int i = 0; i < records.Length; i++)
                {
                    // Arguments are evaluated left to right, so number, name, unit and format are
                    // read in the order SerielizeHeader wrote them. The format integer is cast
                    // without a range check.
                    records[i] = new DataHeaderRecord(reader.ReadInt32(), ReadString(reader), ReadString(reader), (DataFormat)reader.ReadInt32());
                }

                return new MemoryFile(interval, new MemoryHeader(group, new DataHeader(records)));
            }
        }

        /// <summary>
        /// ストリームの末尾にレコードを追記します (ストリームの現在位置は問いません)。
        /// </summary>
        /// <param name="stream">書き込むストリーム</param>
        /// <param name="record">レコード</param>
        public void WriteRecord(Stream stream, MemoryRecord record)
        {
            // Serialize already carries the 4-byte length prefix, so the bytes are written as they
            // are.
            var buff = record.Serialize();
            // The stream must support seeking. Whatever position the caller left, the record lands
            // after the last existing byte, e.g. right after the header of a new file.
            stream.Seek(0, SeekOrigin.End);
            stream.Write(buff, 0, buff.Length);
            // Flush is called per record, so the bytes leave this stream's buffers before
            // WriteRecord returns rather than at close.
            stream.Flush();
        }

        /// <summary>
        /// データメモリファイルを読み込みます。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>データメモリファイル</returns>
        public static MemoryFile Read(string path)
        {
            // 記録中のファイルも読めるように書込みを許可して開く
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return Read(stream);
            }
        }

        /// <summary>
        /// ストリームの現在位置から末尾までをデータメモリファイルとして読み込みます。
        /// </summary>
        /// <param name="stream">読み込むストリーム</param>
        /// <returns>データメモリファイル</returns>
        public static MemoryFile Read(Stream stream)
        {
            var memoryFile = DeserializeHeader(stream);

            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                byte[] body;
                // ReadRecordBody returns null only when no bytes remain at a record boundary. A
                // record cut short, such as one still being appended by another handle, throws
                // EndOfStreamException, and no partial file is returned.
                while ((body = ReadRecordBody(reader)) != null)
                {
                    memoryFile.Records.Add(DeserializeRecord(body));
                }
            }

            return memoryFile;
        }

        /// <summary>
        /// データメモリファイルのレコード数を取得します。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>レコード数</returns>
        public static long GetRecordCount(string path)
        {
            // FileShare.ReadWrite, as in Read, lets this open succeed while another handle has the
            // file open for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return GetRecordCount(stream);
            }
        }

        /// <summary>
        /// ストリームの現在位置から末尾までのデータメモリファイルのレコード数を取得します。
        /// </summary>
        /// <param name="stream">読み込むストリーム</param>
        /// <returns>レコード数</returns>
        public static long GetRecordCount(Stream stream)
        {
            // The header is parsed only to check the signature and move past it; its result is
            // discarded.
            DeserializeHeader(stream);

            long count = 0;
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                // Each body is read in full but not decoded, so a body with malformed fields still
                // counts. Only a bad length prefix or truncation stops the count with an
                // exception.
                while (ReadRecordBody(reader) != null)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 文字列を書き込みます (UTF-8 のバイト数、null は -1、とバイト列)。
        /// </summary>
        internal static void WriteString(BinaryWriter writer, string value)
        {
            // Null is written as length -1 with no bytes, while an empty string is length 0 with
            // no bytes, so ReadString can tell them apart.
            if (value == null)
            {
                writer.Write(-1);
                return;
            }

            // The prefix counts UTF-8 bytes, not characters: "kPa" writes 3 and then 3 bytes, and
            // the single character "℃" also writes 3.
            var bytes = Encoding.UTF8.GetBytes(value);
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// <see cref="WriteString"/> で書いた文字列を読み込みます。
        /// </summary>
        private static string ReadString(BinaryReader reader)
        {
            var length = reader.ReadInt32();
            // Any negative length, not only -1, is read as null.
            if (length < 0)
                return null;

            return Encoding.UTF8.GetString(ReadBytes(reader, length));
        }

        /// <summary>
        /// 指定したバイト数を読み込みます。足りない場合は <see cref="EndOfStreamException"/> を投げます。
        /// </summary>
        private static byte[] ReadBytes(BinaryReader reader, int count)
        {
            // BinaryReader.ReadBytes returns a shorter array at end of stream instead of throwing;
            // the length check turns that into EndOfStreamException.
            var bytes = reader.ReadBytes(count);
            if (bytes.Length != count)
                throw new EndOfStreamException();

            return bytes;
        }

        /// <summary>
        /// 次のレコードの本体 (長さを除くバイト列) を読み込みます。ストリームの末尾では null を返します。
        /// </summary>
        private static byte[] ReadRecordBody(BinaryReader reader)
        {
            // The prefix is read as raw bytes instead of through ReadInt32, so a clean end (0
            // bytes) can be told apart from a torn prefix (1 to 3 bytes).
            var lengthBytes = reader.ReadBytes(sizeof(int));
            if (lengthBytes.Length == 0)
                return null;
            if (lengthBytes.Length != sizeof(int))
                throw new EndOfStreamException();

            // Example: on a little-endian machine the bytes 30 00 00 00 give 48, the body size of
            // a record with one data and four null alarm names.
            var length = BitConverter.ToInt32(lengthBytes, 0);
            // A negative length is rejected. A zero length passes and yields an empty body, which
            // DeserializeRecord then fails to read with EndOfStreamException.
            if (length < 0)
                throw new InvalidDataException();

            return ReadBytes(reader, length);
        }

        /// <summary>
        /// レコードの本体からレコードを復元します。
        /// </summary>
        private static MemoryRecord DeserializeRecord(byte[] body)
        {
            // The body is decoded from its own MemoryStream, so one record cannot read into the
            // next. Bytes left after the last data are not checked.
            using (var reader = new BinaryReader(new MemoryStream(body)))
            {
                // FromBinary restores the value that ToBinary wrote, including its DateTimeKind.
                var time = DateTime.FromBinary(reader.ReadInt64());
                var datas = new MemoryData[reader.ReadInt32()];
                for (int i = 0; i < datas.Length; i++)
                {
                    // The fields are read as number, value, status, alarm and then the four alarm
                    // names, matching MemoryRecord.Serialize. The status and alarm integers are
                    // cast without checking that they are defined.
                    datas[i] = new MemoryData(reader.ReadInt32(), reader.ReadDouble(), (DataStatus)reader.ReadInt32(), (MemoryDataAlarm)reader.ReadInt32(),
                        ReadString(reader), ReadString(reader), ReadString(reader), ReadString(reader));
                }

                return new MemoryRecord(time, datas);
            }
        }
    }
}
