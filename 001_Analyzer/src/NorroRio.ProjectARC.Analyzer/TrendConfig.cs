/*
 * Holds the trend graph's series, area, axis scale and legend settings and moves them to and from
 * XML. Files go through XmlFileSerializer, and streams go through XmlSerializer for the ICompress
 * interface. Reading a file falls back to defaults on any problem, while write failures come back
 * as an exception.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml.Serialization;
using NorroRio.IO;
using NorroRio.ProjectARC.Analyzer.Properties;


#endregion Using Directives

namespace NorroRio.ProjectARC.Analyzer
{
    public class TrendConfig : ICompress
    {
        #region Properties

        public TrendSeriesConfig Series { get; set; }
        public TrendAreaConfig Area { get; set; }
        public TrendAxisScaleConfig Axis { get; set; }
        public TrendLegendConfig Legend { get; set; }

        #endregion Properties

        #region Constructors & Destructor

        /// <summary>
        /// Every section starts non-null, so a missing file or a failed read still yields a usable
        /// configuration.
        /// </summary>
        public TrendConfig()
        {
            Series = new TrendSeriesConfig();
            Area = new TrendAreaConfig();
            Axis = new TrendAxisScaleConfig();
            Legend = new TrendLegendConfig();
        }

        #endregion Constructors & Destructor

        #region Methods

        /// <summary>
        /// Returns a default configuration when the file is absent or any exception occurs while
        /// reading, so callers never see a read error from here.
        /// </summary>
        public static TrendConfig ReadFile(string filePath)
        {
            TrendConfig ret = new TrendConfig();

            try
            {
                if (File.Exists(filePath))
                {
                    ret = XmlFileSerializer.Deserialize<TrendConfig>(filePath, FileMode.Open, false);
                }
            }
            catch (Exception)
            {
                ret = new TrendConfig();
            }

            return ret;
        }

        /// <summary>
        /// Creates the target directory if it is missing, then overwrites the file. Any failure is
        /// rethrown as FieldAccessException carrying the original message.
        /// </summary>
        public void WriteFile(string filePath)
        {
            try
            {
                string dirName = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(dirName))
                {
                    Directory.CreateDirectory(dirName);
                }
                XmlFileSerializer.Serialize<TrendConfig>(filePath, this, FileMode.Create, false);
            }
            catch (Exception ex)
            {
                throw new FieldAccessException(string.Format(Resources.Shared_FailedFileWriteFormat, ex.Message));
            }
        }

        public void Serialize(System.IO.Stream stream)
        {
            var serializer = new XmlSerializer(typeof(TrendConfig));

            serializer.Serialize(stream, this);
        }

        /// <summary>
        /// An object cannot replace itself, so the four sections are copied from a freshly
        /// deserialized instance. The stream must hold XML for a TrendConfig.
        /// </summary>
        public void Deserialize(System.IO.Stream stream)
        {
            var serializer = new XmlSerializer(typeof(TrendConfig));
            var obj = (TrendConfig)serializer.Deserialize(stream);

            Area = obj.Area;
            Axis = obj.Axis;
            Legend = obj.Legend;
            Series = obj.Series;
        }

        #endregion Methods
    }
}
