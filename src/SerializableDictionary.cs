/*
 * Dictionary that reads and writes itself as XML through IXmlSerializable. Each entry is an item
 * element that holds a key element and a value element, and their contents are written with an
 * XmlSerializer for their types. ReadXml expects exactly the layout that WriteXml produces.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

[XmlRoot("dictionary")]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
{
	public XmlSchema GetSchema()
	{
		return null;
	}

	public void ReadXml(XmlReader reader)
	{
		XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
		// Reads the empty flag before Read() moves past the wrapper element, because a
		// self-closing element has no end tag to consume.
		bool isEmptyElement = reader.IsEmptyElement;
		reader.Read();
		if (isEmptyElement)
		{
			return;
		}
		// Loops until the wrapper's end tag. Entries go in through Add, so a duplicate key throws
		// and existing entries are not cleared first.
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			reader.ReadStartElement("item");
			reader.ReadStartElement("key");
			TKey key = (TKey)keySerializer.Deserialize(reader);
			reader.ReadEndElement();
			reader.ReadStartElement("value");
			TValue value = (TValue)valueSerializer.Deserialize(reader);
			reader.ReadEndElement();

			this.Add(key, value);
			reader.ReadEndElement();
			// Skips whitespace so that the NodeType check sees the next item or the end tag.
			reader.MoveToContent();
		}
		reader.ReadEndElement();
	}

	public void WriteXml(XmlWriter writer)
	{
		XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
		// Writes only the items; the caller writes the wrapper element itself.
		foreach (TKey key in base.Keys)
		{
			writer.WriteStartElement("item");
			writer.WriteStartElement("key");
			keySerializer.Serialize(writer, key);
			writer.WriteEndElement();
			writer.WriteStartElement("value");
			valueSerializer.Serialize(writer, base[key]);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
