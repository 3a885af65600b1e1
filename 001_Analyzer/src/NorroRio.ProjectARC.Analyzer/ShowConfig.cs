/*
 * Holds four display settings: the view mode and whether messages, marker texts and scripts are
 * shown. The defaults are Normal with every flag on. ReadFile and WriteFile keep the settings in a
 * standalone XML file. The stream Serialize and Deserialize methods serve the compressed archive,
 * and Deserialize copies the read values into this instance.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using NorroRio.IO;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    public class ShowConfig : ICompress
    {
        public ViewMode ViewMode { get; set; }
        public bool ShowMessage { get; set; }
        public bool ShowMarkerText { get; set; }
        public bool ShowScripts { get; set; }

        public ShowConfig() :
            this(ViewMode.Normal, true, true, true)
        {
        }

        public ShowConfig(ViewMode viewMode, bool showMessage, bool showMakerText, bool showScripts)
        {
            this.ViewMode = viewMode;
            this.ShowMessage = showMessage;
            this.ShowMarkerText = showMakerText;
            this.ShowScripts = showScripts;
        }

        public static ShowConfig ReadFile(string filePath)
        {
            // Starts from the defaults, so a missing file yields the default settings.
            ShowConfig conf = new ShowConfig();
            try
            {
                if (File.Exists(filePath))
                {
                    conf = XmlFileSerializer.Deserialize<ShowConfig>(filePath, FileMode.Open, false);
                }
            }
            catch (Exception)
            {
                // Any read or parse failure also falls back to the defaults rather than throwing.
                conf = new ShowConfig();
            }

            return conf;
        }

        public void WriteFile(string filePath)
        {
            try
            {
                string dir = Path.GetDirectoryName(filePath);

                if (!Directory.Exists(dir))
                {
                    // Creates the target folder so that writing into a new folder works.
                    Directory.CreateDirectory(dir);
                }

                XmlFileSerializer.Serialize<ShowConfig>(filePath, this, FileMode.Create, false);
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as FieldAccessException, and only the original message
                // text is kept inside the formatted resource string.
                throw new FieldAccessException(string.Format(Resources.Shared_FailedFileWriteFormat, ex.Message));
            }
        }

        public void Serialize(Stream stream)
        {
            XmlSerializer xmlserializer = new XmlSerializer(this.GetType());
            xmlserializer.Serialize(stream, this);
        }

        public void Deserialize(Stream stream)
        {
            XmlSerializer xmlserializer = new XmlSerializer(this.GetType());
            // Copying each property keeps the same instance, so references that callers already
            // hold see the loaded values.
            var config = (ShowConfig)xmlserializer.Deserialize(stream);
            this.ViewMode = config.ViewMode;
            this.ShowMarkerText = config.ShowMarkerText;
            this.ShowMessage = config.ShowMessage;
            this.ShowScripts = config.ShowScripts;
        }
    }
}
