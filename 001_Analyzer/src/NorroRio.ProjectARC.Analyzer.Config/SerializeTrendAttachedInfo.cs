/*
 * Turns a TrendAttachedInfo (its message list, marker text list and script image list) into XML
 * and back by hand, through IXmlSerializable. Serialize and Deserialize hand a stream to an
 * XmlSerializer, which writes the root element and calls WriteXml, or reads it by calling ReadXml
 * on a fresh instance. ReadXml walks the elements in exactly the order WriteXml emits them, using
 * paired ReadStartElement and ReadEndElement calls. Any change to an element name, its order or
 * its optional parts must be made on both sides. Colours and fonts go through TypeConverter
 * strings on the way out and the ConvertTo extensions on the way in.
 */
namespace NorroRio.ProjectARC.Analyzer.Config
{
    using NorroRio.Extensions;
    using NorroRio.ProjectARC.Controls.TrendGraph;
    using NorroRio.ProjectARC.Extentions;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Wraps a TrendAttachedInfo so it can be stored through a stream (ICompress) as XML with a
    /// hand-written layout, rather than one the XmlSerializer derives from reflection.
    /// </summary>
    public class SerializeTrendAttachedInfo : ICompress, IXmlSerializable
    {
        /// <summary>
        /// The payload that is written and read. ReadXml appends to the lists of whatever Info it
        /// holds, so reading into a populated Info adds to its existing entries.
        /// </summary>
        public TrendAttachedInfo Info { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build the instance it reads
        /// into. Starting with a fresh TrendAttachedInfo gives ReadXml an object to fill.
        /// </summary>
        public SerializeTrendAttachedInfo()
        {
            this.Info = new TrendAttachedInfo();
        }

        /// <summary>
        /// Used when writing: the given info is kept by reference, not copied.
        /// </summary>
        public SerializeTrendAttachedInfo(TrendAttachedInfo info)
        {
            this.Info = info;
        }

        /// <summary>
        /// Replaces Info with the data read from the stream rather than merging it into the current
        /// one.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            // The serializer creates a new instance through the parameterless constructor and
            // calls its ReadXml. The current Info is therefore never appended to.
            var serializer = new XmlSerializer(this.GetType());
            SerializeTrendAttachedInfo obj = (SerializeTrendAttachedInfo)serializer.Deserialize(stream);
            // Only the deserialized Info is taken over; the temporary wrapper object is discarded.
            this.Info = obj.Info;
        }

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is provided.
        /// </summary>
        public XmlSchema GetSchema() => null;

        /// <summary>
        /// Rebuilds Info from XML in the order WriteXml wrote it: every MessageList entry, then
        /// every MarkerTextList entry, then every ScriptImageList entry, then the closing root tag.
        /// Each loop runs while the next element has its name, so zero entries in a list is fine.
        /// An element found out of order is not consumed by its loop and makes a later
        /// ReadStartElement or ReadEndElement throw.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // The reader starts on the root element that XmlSerializer wrote around WriteXml's
            // output, so that root is consumed here.
            reader.ReadStartElement("SerializeTrendAttachedInfo");
            // Entries are parsed, and the root's end tag is read, only when the reader is not at
            // the end and is not sitting on an empty element.
            if (!reader.IsEmptyElement && (reader.NodeType != XmlNodeType.None))
            {
                string sourceForeColor;
                string sourceBackColor;
                string sourceFont;
                MessageType type;
                MessageInfo message;
                // Each MessageList element holds one message. Its fixed children are Type, Text,
                // Time, Visible, SourceForeColor, SourceBackColor and SourceFont, followed by an
                // optional Position, an optional Border and type-specific fields.
                while (reader.IsStartElement("MessageList"))
                {
                    reader.ReadStartElement("MessageList");
                    reader.ReadStartElement("Type");
                    // Type comes first because it decides which MessageInfo subclass is created
                    // and which extra elements the switch below reads.
                    type = reader.ReadContentAsString().ConvertTo<MessageType>();
                    reader.ReadEndElement();
                    // Create returns the concrete MessageInfo for this type. The casts in the
                    // switch below depend on it returning the matching subclass.
                    message = type.Create();
                    reader.ReadStartElement("Text");
                    // Text is trimmed on read. WriteXml closes it with a full end tag, so an empty
                    // text still has the end tag that ReadEndElement needs.
                    message.Text = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();
                    reader.ReadStartElement("Time");
                    // Time is written with XmlWriter.WriteValue(DateTime), which uses the XML
                    // date-time format that ReadContentAsDateTime parses.
                    message.Time = reader.ReadContentAsDateTime();
                    reader.ReadEndElement();
                    reader.ReadStartElement("Visible");
                    message.Visible = reader.ReadContentAsBoolean();
                    reader.ReadEndElement();
                    // WriteXml writes a single space when there is no source colour. After Trim
                    // that becomes empty, so the branch below resets the colour instead of
                    // converting it. For example, " " gives "" and then ResetForeColor is called.
                    reader.ReadStartElement("SourceForeColor");
                    sourceForeColor = reader.ReadContentAsString().Trim();
                    // A non-empty string is parsed back into a Color. An empty one clears the
                    // colour through ResetForeColor rather than assigning a default value.
                    if (!string.IsNullOrEmpty(sourceForeColor))
                    {
                        message.ForeColor = sourceForeColor.ConvertTo<Color>(false);
                    }
                    else
                    {
                        message.ResetForeColor();
                    }
                    reader.ReadEndElement();
                    reader.ReadStartElement("SourceBackColor");
                    sourceBackColor = reader.ReadContentAsString().Trim();
                    if (!string.IsNullOrEmpty(sourceBackColor))
                    {
                        message.BackColor = sourceBackColor.ConvertTo<Color>(false);
                    }
                    else
                    {
                        message.ResetBackColor();
                    }
                    reader.ReadEndElement();
                    // The font follows the same blank-means-absent rule as the colours. A lone
                    // space read back here leaves Font set to null.
                    reader.ReadStartElement("SourceFont");
                    sourceFont = reader.ReadContentAsString().Trim();
                    if (!string.IsNullOrEmpty(sourceFont))
                    {
                        message.Font = sourceFont.ConvertTo<Font>(false);
                    }
                    else
                    {
                        message.Font = null;
                    }
                    reader.ReadEndElement();
                    // Position is optional. WriteXml omits it for a message whose Position is
                    // null, and an empty Position element is skipped here. When present, its
                    // children must be Layout, OffsetScale and OffsetTime, in that order.
                    if (reader.IsStartElement("Position") && !reader.IsEmptyElement)
                    {
                        reader.ReadStartElement("Position");
                        reader.ReadStartElement("Layout");
                        message.Position.Layout = reader.ReadContentAsString().Trim().ConvertTo<LayoutPosition>();
                        reader.ReadEndElement();
                        reader.ReadStartElement("OffsetScale");
                        message.Position.OffsetScale = reader.ReadContentAsFloat();
                        reader.ReadEndElement();
                        reader.ReadStartElement("OffsetTime");
                        message.Position.OffsetTime = reader.ReadContentAsFloat();
                        reader.ReadEndElement();
                        reader.ReadEndElement();
                    }
                    // Border is optional in the same way. When present, its children must be
                    // Width, Style and Color, in that order.
                    if (reader.IsStartElement("Border") && !reader.IsEmptyElement)
                    {
                        reader.ReadStartElement("Border");
                        reader.ReadStartElement("Width");
                        message.Border.Width = reader.ReadContentAsInt();
                        reader.ReadEndElement();
                        reader.ReadStartElement("Style");
                        message.Border.Style = reader.ReadContentAsString().Trim().ConvertTo<BorderStyle>();
                        reader.ReadEndElement();
                        reader.ReadStartElement("Color");
                        // The colour is parsed as a nullable value. When the string yields no
                        // value, the border keeps whatever colour the newly created message
                        // already had.
                        Color? color = reader.ReadContentAsString().Trim().ConvertToNullable<Color>();
                        if (color.HasValue)
                        {
                            message.Border.Color = color.Value;
                        }
                        reader.ReadEndElement();
                        reader.ReadEndElement();
                    }
                    // Type-specific fields follow the common ones. Percent reads a float Value,
                    // Point reads an int Point, Scale reads a double Value then ScaleName, and
                    // Series reads SeriesName. Any other type reads nothing extra.
                    switch (type)
                    {
                        case MessageType.Percent:
                            reader.ReadStartElement("Value");
                            ((PercentMessageInfo)message).Value = reader.ReadContentAsFloat();
                            reader.ReadEndElement();
                            break;

                        case MessageType.Point:
                            reader.ReadStartElement("Point");
                            ((PointMessageInfo)message).Point = reader.ReadContentAsInt();
                            reader.ReadEndElement();
                            break;

                        case MessageType.Scale:
                            reader.ReadStartElement("Value");
                            ((ScaleMessageInfo)message).Value = reader.ReadContentAsDouble();
                            reader.ReadEndElement();
                            reader.ReadStartElement("ScaleName");
                            ((ScaleMessageInfo)message).ScaleName = reader.ReadContentAsString().Trim();
                            reader.ReadEndElement();
                            break;

                        case MessageType.Series:
                            reader.ReadStartElement("SeriesName");
                            ((SeriesMessageInfo)message).SeriesName = reader.ReadContentAsString().Trim();
                            reader.ReadEndElement();
                            break;
                    }
                    // Closes this MessageList element. Only then is the message complete and added
                    // to the list.
                    reader.ReadEndElement();
                    // Messages are appended in document order, so the list keeps the order in
                    // which WriteXml wrote it.
                    this.Info.MessageList.Add(message);
                }
                // MarkerTextList entries use exactly the same layout and optional parts as
                // MessageList entries. Only the wrapping element name and the target list differ.
                while (reader.IsStartElement("MarkerTextList"))
                {
                    reader.ReadStartElement("MarkerTextList");
                    reader.ReadStartElement("Type");
                    type = reader.ReadContentAsString().ConvertTo<MessageType>();
                    reader.ReadEndElement();
                    message = type.Create();
                    reader.ReadStartElement("Text");
                    message.Text = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();
                    reader.ReadStartElement("Time");
                    message.Time = reader.ReadContentAsDateTime();
                    reader.ReadEndElement();
                    reader.ReadStartElement("Visible");
                    message.Visible = reader.ReadContentAsBoolean();
                    reader.ReadEndElement();
                    reader.ReadStartElement("SourceForeColor");
                    sourceForeColor = reader.ReadContentAsString().Trim();
                    if (!string.IsNullOrEmpty(sourceForeColor))
                    {
                        message.ForeColor = sourceForeColor.ConvertTo<Color>(false);
                    }
                    else
                    {
                        message.ResetForeColor();
                    }
                    reader.ReadEndElement();
                    reader.ReadStartElement("SourceBackColor");
                    sourceBackColor = reader.ReadContentAsString().Trim();
                    if (!string.IsNullOrEmpty(sourceBackColor))
                    {
                        message.BackColor = sourceBackColor.ConvertTo<Color>(false);
                    }
                    else
                    {
                        message.ResetBackColor();
                    }
                    reader.ReadEndElement();
                    reader.ReadStartElement("SourceFont");
                    sourceFont = reader.ReadContentAsString().Trim();
                    if (!string.IsNullOrEmpty(sourceFont))
                    {
                        message.Font = sourceFont.ConvertTo<Font>(false);
                    }
                    else
                    {
                        message.Font = null;
                    }
                    reader.ReadEndElement();
                    if (reader.IsStartElement("Position") && !reader.IsEmptyElement)
                    {
                        reader.ReadStartElement("Position");
                        reader.ReadStartElement("Layout");
                        message.Position.Layout = reader.ReadContentAsString().Trim().ConvertTo<LayoutPosition>();
                        reader.ReadEndElement();
                        reader.ReadStartElement("OffsetScale");
                        message.Position.OffsetScale = reader.ReadContentAsFloat();
                        reader.ReadEndElement();
                        reader.ReadStartElement("OffsetTime");
                        message.Position.OffsetTime = reader.ReadContentAsFloat();
                        reader.ReadEndElement();
                        reader.ReadEndElement();
                    }
                    if (reader.IsStartElement("Border") && !reader.IsEmptyElement)
                    {
                        reader.ReadStartElement("Border");
                        reader.ReadStartElement("Width");
                        message.Border.Width = reader.ReadContentAsInt();
                        reader.ReadEndElement();
                        reader.ReadStartElement("Style");
                        message.Border.Style = reader.ReadContentAsString().Trim().ConvertTo<BorderStyle>();
                        reader.ReadEndElement();
                        reader.ReadStartElement("Color");
                        Color? color = reader.ReadContentAsString().Trim().ConvertToNullable<Color>();
                        if (color.HasValue)
                        {
                            message.Border.Color = color.Value;
                        }
                        reader.ReadEndElement();
                        reader.ReadEndElement();
                    }
                    switch (type)
                    {
                        case MessageType.Percent:
                            reader.ReadStartElement("Value");
                            ((PercentMessageInfo)message).Value = reader.ReadContentAsFloat();
                            reader.ReadEndElement();
                            break;

                        case MessageType.Point:
                            reader.ReadStartElement("Point");
                            ((PointMessageInfo)message).Point = reader.ReadContentAsInt();
                            reader.ReadEndElement();
                            break;

                        case MessageType.Scale:
                            reader.ReadStartElement("Value");
                            ((ScaleMessageInfo)message).Value = reader.ReadContentAsDouble();
                            reader.ReadEndElement();
                            reader.ReadStartElement("ScaleName");
                            ((ScaleMessageInfo)message).ScaleName = reader.ReadContentAsString().Trim();
                            reader.ReadEndElement();
                            break;

                        case MessageType.Series:
                            reader.ReadStartElement("SeriesName");
                            ((SeriesMessageInfo)message).SeriesName = reader.ReadContentAsString().Trim();
                            reader.ReadEndElement();
                            break;
                    }
                    reader.ReadEndElement();
                    this.Info.MarkerTextList.Add(message);
                }
                // Each ScriptImageList element holds zero or more Datas, each with zero or more
                // Scripts (a Time and a Scale), then Width and Color. After all the Datas comes
                // one Visible flag.
                while (reader.IsStartElement("ScriptImageList"))
                {
                    reader.ReadStartElement("ScriptImageList");
                    // A new list is built for each image, so data never carries over from one
                    // image to the next.
                    var datas = new System.Collections.Generic.List<ScriptData>();
                    while (reader.IsStartElement("Datas"))
                    {
                        reader.ReadStartElement("Datas");
                        var scripts = new System.Collections.Generic.List<ScriptInfo>();
                        // Each Scripts element becomes one ScriptInfo point, kept in the order it
                        // appears.
                        while (reader.IsStartElement("Scripts"))
                        {
                            reader.ReadStartElement("Scripts");
                            reader.ReadStartElement("Time");
                            var time = reader.ReadContentAsDateTime();
                            reader.ReadEndElement();
                            reader.ReadStartElement("Scale");
                            var scale = reader.ReadContentAsFloat();
                            reader.ReadEndElement();
                            scripts.Add(new ScriptInfo(time, scale));
                            reader.ReadEndElement();
                        }
                        // Width and Color come after all Scripts children of this Datas. The
                        // scripts loop must run out first, so these are read once it stops finding
                        // Scripts.
                        reader.ReadStartElement("Width");
                        var width = reader.ReadContentAsInt();
                        reader.ReadEndElement();
                        reader.ReadStartElement("Color");
                        var color = reader.ReadContentAsString().Trim().ConvertTo<System.Drawing.Color>();
                        reader.ReadEndElement();
                        datas.Add(new ScriptData(width, color, scripts));
                        reader.ReadEndElement();
                    }
                    // The image is built from the collected data first. Its Visible flag, which
                    // follows all the Datas, is read afterwards and set on it.
                    var img = new ScriptMetaData(datas);
                    reader.ReadStartElement("Visible");
                    img.Visible = reader.ReadContentAsBoolean();
                    reader.ReadEndElement();
                    reader.ReadEndElement();
                    this.Info.ScriptImageList.Add(img);
                }
                // Closes the root element opened at the start of ReadXml.
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// XmlSerializer writes the root element named after this type and calls WriteXml for its
        /// contents. That root is the element ReadXml expects to open first.
        /// </summary>
        public void Serialize(Stream stream)
        {
            var serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(stream, this);
        }

        /// <summary>
        /// Writes the three lists in the fixed order ReadXml consumes them. Nothing is written for
        /// empty lists, so an empty Info produces only the root element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // One converter each for Color and Font is fetched per call and reused for every item.
            // The colours go out as converter strings, which the reader parses back with
            // ConvertTo.
            TypeConverter colorConvert = TypeDescriptor.GetConverter(typeof(Color));
            TypeConverter fntConvert = TypeDescriptor.GetConverter(typeof(Font));
            // For each message, writes Type, Text, Time, Visible, the three source-style strings,
            // then Position and Border when they are not null, then the type-specific fields.
            foreach (MessageInfo msg in this.Info.MessageList)
            {
                writer.WriteStartElement("MessageList");
                writer.WriteStartElement("Type");
                // The type is written as its enum name. ReadXml parses it back with
                // ConvertTo<MessageType>, without trimming.
                writer.WriteValue(msg.Type.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("Text");
                writer.WriteValue(msg.Text);
                // WriteFullEndElement forces an explicit end tag even when Text is empty.
                // ReadXml's ReadStartElement and ReadEndElement pair needs that end tag to close
                // the element.
                writer.WriteFullEndElement();
                writer.WriteStartElement("Time");
                writer.WriteValue(msg.Time);
                writer.WriteEndElement();
                writer.WriteStartElement("Visible");
                writer.WriteValue(msg.Visible);
                writer.WriteEndElement();
                writer.WriteStartElement("SourceForeColor");
                // A missing colour is written as a single space rather than left out, because the
                // reader always expects this element. ReadXml trims the space to empty and resets
                // the colour.
                writer.WriteValue((!msg.SourceForeColor.HasValue) ? " " : colorConvert.ConvertToString(msg.SourceForeColor.Value));
                writer.WriteEndElement();
                writer.WriteStartElement("SourceBackColor");
                writer.WriteValue((!msg.SourceBackColor.HasValue) ? " " : colorConvert.ConvertToString(msg.SourceBackColor.Value));
                writer.WriteEndElement();
                writer.WriteStartElement("SourceFont");
                // A missing font is also written as a single space, which ReadXml reads back as a
                // null Font.
                writer.WriteValue((msg.SourceFont == null) ? " " : fntConvert.ConvertToString(msg.SourceFont));
                writer.WriteEndElement();
                // Position and Border are written only when present. ReadXml checks for each by
                // name, so leaving one out keeps the stream readable.
                if (msg.Position != null)
                {
                    writer.WriteStartElement("Position");
                    writer.WriteStartElement("Layout");
                    writer.WriteValue(msg.Position.Layout.GetName());
                    writer.WriteEndElement();
                    writer.WriteStartElement("OffsetScale");
                    writer.WriteValue(msg.Position.OffsetScale);
                    writer.WriteEndElement();
                    writer.WriteStartElement("OffsetTime");
                    writer.WriteValue(msg.Position.OffsetTime);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                if (msg.Border != null)
                {
                    writer.WriteStartElement("Border");
                    writer.WriteStartElement("Width");
                    writer.WriteValue(msg.Border.Width);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Style");
                    writer.WriteValue(msg.Border.Style.GetName());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Color");
                    writer.WriteValue(colorConvert.ConvertToString(msg.Border.Color));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // The extra fields are written only when the object really is the subclass its
                // Type names. The element names here must match the ones the reader's switch
                // expects for each type.
                switch (msg.Type)
                {
                    case MessageType.Percent:
                        {
                            // If the cast fails, nothing is written for this type, and the reader
                            // then finds the closing tag where it expects Value.
                            var percentMessageInfo = msg as PercentMessageInfo;
                            if (percentMessageInfo != null)
                            {
                                writer.WriteStartElement("Value");
                                writer.WriteValue(percentMessageInfo.Value);
                                writer.WriteEndElement();
                            }
                        }
                        break;

                    case MessageType.Point:
                        {
                            var pointMessageInfo = msg as PointMessageInfo;
                            if (pointMessageInfo != null)
                            {
                                writer.WriteStartElement("Point");
                                writer.WriteValue(pointMessageInfo.Point);
                                writer.WriteEndElement();
                            }
                        }
                        break;

                    case MessageType.Scale:
                        {
                            var scaleMessageInfo = msg as ScaleMessageInfo;
                            if (scaleMessageInfo != null)
                            {
                                writer.WriteStartElement("Value");
                                writer.WriteValue(scaleMessageInfo.Value);
                                writer.WriteEndElement();
                                writer.WriteStartElement("ScaleName");
                                writer.WriteValue(scaleMessageInfo.ScaleName);
                                // A full end tag keeps an empty ScaleName readable; the same is
                                // done for SeriesName below.
                                writer.WriteFullEndElement();
                            }
                        }
                        break;

                    case MessageType.Series:
                        {
                            var seriesMessageInfo = msg as SeriesMessageInfo;
                            if (seriesMessageInfo != null)
                            {
                                writer.WriteStartElement("SeriesName");
                                writer.WriteValue(seriesMessageInfo.SeriesName);
                                writer.WriteFullEndElement();
                            }
                        }
                        break;
                }
                // Closes this MessageList entry, matching the ReadEndElement that ends each loop
                // pass in ReadXml.
                writer.WriteEndElement();
            }
            // Marker texts get the same layout as messages, except that Position and Border are
            // always written. Here the Type name comes from GetName.
            foreach (MessageInfo msg in this.Info.MarkerTextList)
            {
                writer.WriteStartElement("MarkerTextList");
                writer.WriteStartElement("Type");
                // GetName supplies the string that ReadXml parses back with
                // ConvertTo<MessageType>.
                writer.WriteValue(msg.Type.GetName());
                writer.WriteEndElement();
                writer.WriteStartElement("Text");
                writer.WriteValue(msg.Text);
                writer.WriteFullEndElement();
                writer.WriteStartElement("Time");
                writer.WriteValue(msg.Time);
                writer.WriteEndElement();
                writer.WriteStartElement("Visible");
                writer.WriteValue(msg.Visible);
                writer.WriteEndElement();
                writer.WriteStartElement("SourceForeColor");
                writer.WriteValue((!msg.SourceForeColor.HasValue) ? " " : colorConvert.ConvertToString(msg.SourceForeColor.Value));
                writer.WriteEndElement();
                writer.WriteStartElement("SourceBackColor");
                writer.WriteValue((!msg.SourceBackColor.HasValue) ? " " : colorConvert.ConvertToString(msg.SourceBackColor.Value));
                writer.WriteEndElement();
                writer.WriteStartElement("SourceFont");
                writer.WriteValue((msg.SourceFont == null) ? " " : fntConvert.ConvertToString(msg.SourceFont));
                writer.WriteEndElement();
                // Position is written without a null check here, unlike the MessageList loop
                // above.
                writer.WriteStartElement("Position");
                writer.WriteStartElement("Layout");
                writer.WriteValue(msg.Position.Layout.GetName());
                writer.WriteEndElement();
                writer.WriteStartElement("OffsetScale");
                writer.WriteValue(msg.Position.OffsetScale);
                writer.WriteEndElement();
                writer.WriteStartElement("OffsetTime");
                writer.WriteValue(msg.Position.OffsetTime);
                writer.WriteEndElement();
                writer.WriteEndElement();
                // Border is likewise written unconditionally, in the Width, Style, Color order the
                // reader expects.
                writer.WriteStartElement("Border");
                writer.WriteStartElement("Width");
                writer.WriteValue(msg.Border.Width);
                writer.WriteEndElement();
                writer.WriteStartElement("Style");
                writer.WriteValue(msg.Border.Style.GetName());
                writer.WriteEndElement();
                writer.WriteStartElement("Color");
                writer.WriteValue(colorConvert.ConvertToString(msg.Border.Color));
                writer.WriteEndElement();
                writer.WriteEndElement();
                switch (msg.Type)
                {
                    case MessageType.Percent:
                        {
                            var percentMessageInfo = msg as PercentMessageInfo;
                            if (percentMessageInfo != null)
                            {
                                writer.WriteStartElement("Value");
                                writer.WriteValue(percentMessageInfo.Value);
                                writer.WriteEndElement();
                            }
                        }
                        break;

                    case MessageType.Point:
                        {
                            var pointMessageInfo = msg as PointMessageInfo;
                            if (pointMessageInfo != null)
                            {
                                writer.WriteStartElement("Point");
                                writer.WriteValue(pointMessageInfo.Point);
                                writer.WriteEndElement();
                            }
                        }
                        break;

                    case MessageType.Scale:
                        {
                            var scaleMessageInfo = msg as ScaleMessageInfo;
                            if (scaleMessageInfo != null)
                            {
                                writer.WriteStartElement("Value");
                                writer.WriteValue(scaleMessageInfo.Value);
                                writer.WriteEndElement();
                                writer.WriteStartElement("ScaleName");
                                writer.WriteValue(scaleMessageInfo.ScaleName);
                                writer.WriteFullEndElement();
                            }
                        }
                        break;

                    case MessageType.Series:
                        {
                            var seriesMessageInfo = msg as SeriesMessageInfo;
                            if (seriesMessageInfo != null)
                            {
                                writer.WriteStartElement("SeriesName");
                                writer.WriteValue(seriesMessageInfo.SeriesName);
                                writer.WriteFullEndElement();
                            }
                        }
                        break;
                }
                writer.WriteEndElement();
            }
            // Each image writes its Datas, each holding its Scripts followed by Width and Color.
            // Visible comes last, mirroring the nested loops in ReadXml.
            foreach (ScriptMetaData item in this.Info.ScriptImageList)
            {
                writer.WriteStartElement("ScriptImageList");
                // An image with no data produces only its Visible element, which the reader
                // accepts because its Datas loop simply finds nothing.
                foreach (ScriptData data in item.Datas)
                {
                    writer.WriteStartElement("Datas");
                    foreach (ScriptInfo s in data.Scripts)
                    {
                        writer.WriteStartElement("Scripts");
                        writer.WriteStartElement("Time");
                        writer.WriteValue(s.Time);
                        writer.WriteEndElement();
                        writer.WriteStartElement("Scale");
                        writer.WriteValue(s.Scale);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    // Width and Color must follow every Scripts child, because the reader reads
                    // them only after its Scripts loop stops.
                    writer.WriteStartElement("Width");
                    writer.WriteValue(data.Width);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Color");
                    writer.WriteValue(colorConvert.ConvertToString(data.Color));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // Visible closes out each image after all its Datas, where ReadXml reads it before
                // adding the image to the list.
                writer.WriteStartElement("Visible");
                writer.WriteValue(item.Visible);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
