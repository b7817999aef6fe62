using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

// an Apple XML property list: dict, array, string, integer, real, true, false and date
public class GameEnginePropertyList
{
	private Dictionary<string, object> values = new Dictionary<string, object>();

	public void LoadFromString(string xml)
	{
		values = ((GameEnginePropertyList)ReadValue(XDocument.Parse(xml).Root.Element("dict"))).values;
	}

	public string SaveToString()
	{
		return new XDocument(new XElement("plist", new XAttribute("version", "1.0"), WriteValue(this))).ToString();
	}

	// keys separated by '/'; a nested dict comes back as a GameEnginePropertyList, an array as a List<object>
	public object GetValueForPath(string path, object defaultValue)
	{
		object value = this;
		foreach (string key in path.Split('/'))
		{
			GameEnginePropertyList list = value as GameEnginePropertyList;
			if (list == null || !list.values.TryGetValue(key, out value))
			{
				return defaultValue;
			}
		}
		return value;
	}

	public bool getBool(string path, bool defaultValue)
	{
		object value = GetValueForPath(path, null);
		return value is bool ? (bool)value : defaultValue;
	}

	public int getInt(string path, int defaultValue)
	{
		object value = GetValueForPath(path, null);
		return value is int || value is double ? Convert.ToInt32(value) : defaultValue;
	}

	public string getString(string path, string defaultValue)
	{
		object value = GetValueForPath(path, null);
		return value is string ? (string)value : defaultValue;
	}

	public DateTime getDate(string path, DateTime defaultValue)
	{
		object value = GetValueForPath(path, null);
		return value is DateTime ? (DateTime)value : defaultValue;
	}

	public void setBool(string key, bool value)
	{
		values[key] = value;
	}

	public void setInt(string key, int value)
	{
		values[key] = value;
	}

	public void setDate(string key, DateTime value)
	{
		values[key] = value;
	}

	public void addInt(string key, int value)
	{
		setInt(key, getInt(key, 0) + value);
	}

	private static object ReadValue(XElement element)
	{
		switch (element.Name.LocalName)
		{
		case "dict":
			GameEnginePropertyList list = new GameEnginePropertyList();
			string key = null;
			foreach (XElement child in element.Elements())
			{
				if (child.Name.LocalName == "key")
				{
					key = child.Value;
				}
				else
				{
					list.values[key] = ReadValue(child);
				}
			}
			return list;
		case "array":
			return element.Elements().Select(ReadValue).ToList();
		case "integer":
			return int.Parse(element.Value, CultureInfo.InvariantCulture);
		case "real":
			return double.Parse(element.Value, CultureInfo.InvariantCulture);
		case "true":
			return true;
		case "false":
			return false;
		case "date":
			return DateTime.Parse(element.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal).ToLocalTime();
		default:
			return element.Value;
		}
	}

	private static XElement WriteValue(object value)
	{
		if (value is GameEnginePropertyList)
		{
			return new XElement("dict", ((GameEnginePropertyList)value).values.Select(pair => new[] { new XElement("key", pair.Key), WriteValue(pair.Value) }));
		}
		if (value is List<object>)
		{
			return new XElement("array", ((List<object>)value).Select(WriteValue));
		}
		if (value is bool)
		{
			return new XElement((bool)value ? "true" : "false");
		}
		if (value is int)
		{
			return new XElement("integer", value);
		}
		if (value is double)
		{
			return new XElement("real", ((double)value).ToString("R", CultureInfo.InvariantCulture));
		}
		if (value is DateTime)
		{
			return new XElement("date", ((DateTime)value).ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture));
		}
		return new XElement("string", value);
	}
}
