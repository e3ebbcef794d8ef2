/*
 * Lets a Dictionary round-trip through XmlSerializer. WriteXml writes each pair as a
 * SerializableDictionary element that holds a key element and a value element, each serialized by
 * an XmlSerializer for its type. ReadXml reads the same layout back and adds each pair with Add.
 * Both do nothing for a null writer or reader. Both also catch and discard any exception, so a
 * failure leaves whatever was written or added up to that point.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

[Serializable()]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, System.Xml.Serialization.IXmlSerializable
{
    public System.Xml.Schema.XmlSchema GetSchema()
    {
        // Returning null is the usual IXmlSerializable answer when no schema is supplied.
        return null;
    }

    public void WriteXml(System.Xml.XmlWriter write)
    {
        if (write == null)
        {
        }
        else
        {
            try
            {
                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));

                XmlSerializer ValueSerializer = new XmlSerializer(typeof(TValue));


                foreach (KeyValuePair<TKey, TValue> entry in this)
                {

                    write.WriteStartElement("SerializableDictionary");

                    write.WriteStartElement("key");

                    keySerializer.Serialize(write, entry.Key);

                    write.WriteEndElement();

                    write.WriteStartElement("value");

                    ValueSerializer.Serialize(write, entry.Value);

                    write.WriteEndElement();

                    write.WriteEndElement();

                }
            }
            catch (Exception)
            {
            }

        }
    }
    public void ReadXml(System.Xml.XmlReader reader)
    {
        if (reader == null)
        {
        }
        else
        {
            try
            {
                // An empty element such as <dict/> has no end tag, so it is consumed and the
                // dictionary is left unchanged.
                bool wasEmpty = reader.IsEmptyElement;
                reader.Read();
                if (wasEmpty)
                {
                    return;
                }

                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));

                XmlSerializer ValueSerializer = new XmlSerializer(typeof(TValue));


                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {

                    reader.ReadStartElement("SerializableDictionary");

                    reader.ReadStartElement("key");

                    TKey key = (TKey)keySerializer.Deserialize(reader);

                    reader.ReadEndElement();

                    reader.ReadStartElement("value");

                    TValue value = (TValue)ValueSerializer.Deserialize(reader);

                    reader.ReadEndElement();

                    reader.ReadEndElement();

                    // A duplicate key throws here, and the catch ends reading while keeping the
                    // entries added before it.
                    this.Add(key, value);

                    // Skips whitespace so the loop test sees either the next entry or the closing
                    // tag.
                    reader.MoveToContent();

                }

                reader.ReadEndElement();
            }
            catch (Exception)
            {
            }

        }
    }

}
