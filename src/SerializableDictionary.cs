using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

[XmlRoot("dictionary")]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
{
	public SerializableDictionary()
	{
	}

	public XmlSchema GetSchema()
	{
		return null;
	}

	public void ReadXml(XmlReader reader)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(TValue));
		// Read this before Read(). A self-closing dictionary element has no end tag, so nothing
		// more may be consumed.
		bool isEmptyElement = reader.IsEmptyElement;
		reader.Read();
		if (isEmptyElement)
		{
			return;
		}
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			reader.ReadStartElement("item");
			reader.ReadStartElement("key");
			TKey key = (TKey)((object)xmlSerializer.Deserialize(reader));
			reader.ReadEndElement();
			reader.ReadStartElement("value");
			TValue value = (TValue)((object)xmlSerializer2.Deserialize(reader));
			reader.ReadEndElement();

			// Add throws if the XML holds the same key twice.
			this.Add(key, value);
			reader.ReadEndElement();
			// Skips whitespace so the EndElement test sees the next real node.
			reader.MoveToContent();
		}
		reader.ReadEndElement();
	}

	public void WriteXml(XmlWriter writer)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(TValue));
		// The calling serializer writes the enclosing element, so only item entries go out here.
		foreach (TKey tkey in base.Keys)
		{
			writer.WriteStartElement("item");
			writer.WriteStartElement("key");
			xmlSerializer.Serialize(writer, tkey);
			writer.WriteEndElement();
			writer.WriteStartElement("value");
			TValue obj = base[tkey];
			xmlSerializer2.Serialize(writer, obj);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
