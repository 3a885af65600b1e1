/*
 * Wraps an ICompress object together with a MemoryStream that holds its serialized bytes, and
 * writes or reads it as a self-describing record: a 4-byte name length, the type's full name in
 * ASCII, an 8-byte data length, then the data. Assigning Item serializes the object into the
 * buffer at once, so DataSize and the header describe the buffered bytes that WriteData later
 * copies out. Read parses the same layout, creates the named type by reflection and deserializes
 * it. It then assigns the object back through Item, which serializes it again into this entry's
 * buffer. After Dispose the header is empty and DataSize is 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>圧縮されたデータを扱うクラスです</summary>
    public class CompressEntry : IDisposable
    {
        /// <summary>
        /// Chunk size used by CopyBytes; a count larger than this is copied over several reads.
        /// </summary>
        const int bufferSize = 4096;

        /// <summary>データを扱うクラス</summary>
        Stream _baseStream;

        /// <summary>圧縮済みのデータ</summary>
        ICompress _compress;

        /// <summary>圧縮済みのデータを取得、設定します</summary>
        public ICompress Item
        {
            get { return _compress; }
            set
            {
                try
                {
                    // 圧縮済みのデータが格納されている場合は初期化する
                    if (null != _compress)
                    {
                        // Replacing an existing item swaps in a new buffer; without this the new
                        // serialization would be appended after the old bytes and DataSize would
                        // cover both.
                        _baseStream.Close();
                        _baseStream.Dispose();
                        _baseStream = new MemoryStream();

                        _compress = null;
                    }

                    _compress = value;

                    // Serializing here fixes the bytes that WriteData copies, so later changes to
                    // the object are not written while the buffer is non-empty.
                    _compress.Serialize(_baseStream);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>圧縮済みのデータの型名を取得します</summary>
        public string Name
        {
            get
            {
                var name = string.Empty;
                if (null != this._compress)
                {
                    name = this._compress.GetType().FullName;
                }
                return name;
            }
        }

        /// <summary>圧縮済みのデータのサイズを取得します</summary>
        public long DataSize
        {
            get
            {
                long size = 0;
                if (null != this._baseStream)
                {
                    size = this._baseStream.Length;
                }
                return size;
            }
        }

        /// <summary>初期化します</summary>
        public CompressEntry()
        {
            this._baseStream = new MemoryStream();
        }

        /// <summary>初期化します</summary>
        public CompressEntry(ICompress compress)
            : this()
        {
            this.Item = compress;
        }

        /// <summary>ヘッダ情報を取得します</summary>
        public byte[] GetHeader()
        {
            var headerBytes = new List<byte>();

            // バイト配列 生成
            if (null != this._baseStream && null != this._compress)
            {
                var name = this.Name;
                // ASCII encoding yields one byte per character, so this character count matches
                // the number of name bytes written next.
                var nameSize = name.Length;
                var size = this.DataSize;

                // BitConverter uses the machine's byte order, so Read decodes these lengths
                // correctly only on a machine with the same endianness.
                headerBytes.AddRange(BitConverter.GetBytes(nameSize));
                headerBytes.AddRange(UTF8Encoding.ASCII.GetBytes(name));
                headerBytes.AddRange(BitConverter.GetBytes(size));
            }
            return headerBytes.ToArray();
        }

        public void WriteHeader(Stream stream)
        {
            var headerBytes = GetHeader();

            // ストリームに書き込み
            stream.Write(headerBytes, 0, headerBytes.Length);
        }

        public void WriteData(Stream stream)
        {
            // When the buffer is missing or empty, Item is serialized straight into the target
            // instead of being copied.
            if(null != _baseStream && 0 < _baseStream.Length)
            {
                // Rewind because serialization left the position at the end, and CopyTo starts
                // from the current position.
                _baseStream.Seek(0, SeekOrigin.Begin);

                // バイト配列 生成
                _baseStream.CopyTo(stream);
            }
            else
            {
                Item.Serialize(stream);
            }
        }

        /// <summary>ストリームに圧縮済みのデータを書き込みます</summary>
        /// <param name="stream">書込み先のストリーム</param>
        public void Write(Stream stream)
        {
            WriteHeader(stream);
            WriteData(stream);
        }

        /// <summary>ストリームから圧縮済みのデータを読込みます</summary>
        /// <param name="stream">読込み元のストリーム</param>
        public void Read(Stream stream)
        {
            // 名前の長さ
            byte[] byteNameSize = new byte[4];
            stream.Read(byteNameSize, 0, byteNameSize.Length);
            // Fields are read in the order GetHeader wrote them; a negative length means the bytes
            // are not a valid header.
            var nameSize = BitConverter.ToInt32(byteNameSize, 0);
            if (nameSize < 0)
                throw new InvalidDataException();

            // 名前
            string name;
            using (var nameStream = new MemoryStream())
            {
                CopyBytes(stream, nameStream, nameSize);
                name = UTF8Encoding.ASCII.GetString(nameStream.ToArray());
            }

            // データの長さ
            byte[] byteSize = new byte[8];
            stream.Read(byteSize, 0, byteSize.Length);
            long size = BitConverter.ToInt64(byteSize, 0);
            if (size < 0)
                throw new InvalidDataException();

            // インスタンス生成
            Type type = Type.GetType(name);
            // Only types that implement ICompress are created, and CreateInstance needs a public
            // parameterless constructor; any other name leaves compress null and ends in the
            // InvalidCastException below.
            var obj = (null != type && typeof(ICompress).IsAssignableFrom(type)) ? System.Activator.CreateInstance(type) : null;
            var compress = obj as ICompress;
            if (null != compress)
            {
                // データ
                MemoryStream dataStream = new MemoryStream();
                
                // Copying exactly size bytes leaves the source positioned at the next record, so
                // entries can be read one after another from one stream.
                CopyBytes(stream, dataStream, size);

                // デシリアライズ
                dataStream.Seek(0, SeekOrigin.Begin);
                compress.Deserialize(dataStream);

                dataStream.Close();
                dataStream.Dispose();

                // Assigning through Item serializes the object again into this entry's buffer, so
                // DataSize reflects that new serialization.
                this.Item = compress;
                return;
            }

            throw new InvalidCastException(string.Format(Properties.Resources.CompressEntry_InvalidTypeHasBeenSpecifiedFormat, name));
        }

        private static void CopyBytes(Stream source, Stream destination, long count)
        {
            var buffer = new byte[bufferSize];
            while (0 < count)
            {
                // Example: a count of 10000 reads up to 4096, then 4096, then 1808 bytes; the cast
                // cannot overflow because Math.Min caps the value at 4096.
                var read = source.Read(buffer, 0, (int)Math.Min(count, (long)buffer.Length));
                // A source that ends before count bytes arrive raises EndOfStreamException instead
                // of looping forever.
                if (read <= 0)
                    throw new EndOfStreamException();

                destination.Write(buffer, 0, read);
                count -= read;
            }
        }

        public void Dispose()
        {
            if (null != _baseStream)
            {
                _baseStream.Close();
                _baseStream.Dispose();
                // Nulling the field makes a repeated Dispose do nothing, and makes DataSize return
                // 0 and GetHeader return an empty array.
                _baseStream = null;
            }
        }
    }
}
