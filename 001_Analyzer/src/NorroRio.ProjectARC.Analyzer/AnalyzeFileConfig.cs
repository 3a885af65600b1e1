/*
 * Holds the analysed file's name and its list of data definitions, and writes them to and reads
 * them from a stream as XML for the compressed archive. Deserialize reads into a temporary
 * instance and copies its values into this one. Before copying, it fills in missing data numbers.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>解析対象のファイルと紐づく情報を内包する</summary>
    public class AnalyzeFileConfig : ICompress
    {
        /// <summary>対象のファイル名</summary>
        public string FileName { get; set; }
        /// <summary>ファイルの情報</summary>
        public List<DataConfigRecord> Datas { get; set; }

        /// <summary>コンストラクタです。</summary>
        public AnalyzeFileConfig() :
            this(string.Empty, new List<DataConfigRecord>())
        { }

        /// <summary>コンストラクタです。</summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="datas">データ定義</param>
        public AnalyzeFileConfig(string fileName, List<DataConfigRecord> datas)
        {
            this.FileName = fileName;
            this.Datas = datas;
        }

        public void Serialize(Stream stream)
        {
            XmlSerializer mc3xml = new XmlSerializer(typeof(AnalyzeFileConfig));
            mc3xml.Serialize(stream, this);
        }

        public void Deserialize(Stream stream)
        {
            XmlSerializer mc3xml = new XmlSerializer(typeof(AnalyzeFileConfig));
            var conf = (AnalyzeFileConfig)mc3xml.Deserialize(stream);
            // If any record has DataNumber 0, every record's DataNumber is replaced by its
            // FieldsNumber. For example, records numbered 0, 2 and 3 with field numbers 1, 2 and 3
            // become 1, 2 and 3.
            if (conf.Datas.Any(r => r.DataNumber == 0))
            {
                foreach (var item in conf.Datas)
                {
                    item.DataNumber = item.FieldsNumber;
                }
            }
            this.FileName = conf.FileName;
            this.Datas = conf.Datas;
        }
    }
}
