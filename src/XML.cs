/*
 * Wraps one XmlElement and reads its attributes by name, returning 0, false, an empty string or an
 * empty list for a missing attribute, because XmlElement.GetAttribute returns an empty string
 * then; '^' separates the values read by getArray.
 */
using System.Collections.Generic;
using System.Xml;


/// <summary>
/// XmlElement 只有部分属性，直接通过访问下一层级会有问题,需要通过中间转化操作,所以实现XML类
/// </summary>
public class XML
{
	private XmlElement xml;

	public XML(XmlElement xml)
	{
		this.xml = xml;
	}

	public string getString(string name)
	{
		string ret = xml.GetAttribute(name);
		return ret;
	}

	public int getInt(string name)
	{
		string ret = xml.GetAttribute(name);
		if (ret == string.Empty)
		{
			return 0;
		}
		return System.Convert.ToInt32(ret);
	}

	public float getFloat(string name)
	{
		string ret = xml.GetAttribute(name);
		if (ret == string.Empty)
		{
			return 0;
		}
		return System.Convert.ToSingle(ret);
	}

	public bool getBool(string name)
	{
		string ret = xml.GetAttribute(name);
		if (ret == string.Empty)
		{
			return false;
		}
		// Any integer above 0 is true, so "2" is true and "-1" false; a non-integer such as "true"
		// makes Convert.ToInt32 throw.
		int result = System.Convert.ToInt32(xml.GetAttribute(name));
		return result > 0;
	}

	public List<float> getArray(string name)
	{
		List<float> output = new List<float>();
		string ret = xml.GetAttribute(name);
		if (ret == string.Empty)
		{
			return output;
		}
		char[] separator = { '^' };
		string[] arr = ret.Split(separator);
		foreach (string s in arr)
		{
			output.Add(System.Convert.ToSingle(s));
		}
		return output;
	}

}
