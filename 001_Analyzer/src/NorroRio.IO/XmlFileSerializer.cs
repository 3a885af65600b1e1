using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

namespace NorroRio.IO
{
    /// <summary>
    /// オブジェクトを XML ファイルに読み書きするクラスです。
    /// </summary>
    public static class XmlFileSerializer
    {
        /// <summary>
        /// オブジェクトを XML としてファイルに書き込みます。
        /// </summary>
        public static void Serialize<T>(string path, T value, FileMode mode)
        {
            Serialize(path, value, mode, false);
        }

        /// <summary>
        /// オブジェクトを XML としてファイルに書き込みます。<paramref name="compress"/> が true のときは GZip で圧縮します。
        /// </summary>
        public static void Serialize<T>(string path, T value, FileMode mode, bool compress)
        {
            using (Stream file = new FileStream(path, mode, FileAccess.Write))
            using (Stream stream = compress ? new GZipStream(file, CompressionMode.Compress) : file)
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
        }

        /// <summary>
        /// XML ファイルからオブジェクトを読み込みます。<paramref name="compress"/> が true のときは GZip で圧縮されたファイルとして読みます。
        /// </summary>
        public static T Deserialize<T>(string path, FileMode mode, bool compress)
        {
            using (Stream file = new FileStream(path, mode, FileAccess.Read))
            using (Stream stream = compress ? new GZipStream(file, CompressionMode.Decompress) : file)
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
