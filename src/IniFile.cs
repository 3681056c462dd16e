/*
 * Keeps INI data in memory as section names mapped to key/value maps. Load clears the data and
 * parses new text, so a second load replaces rather than merges. The GetValue_ readers fall back
 * to a default for absent or unparsable entries, SetKeyValue writes, and Save writes the data back
 * out in the same line format.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// INI text: [Section] lines, key=value lines and ; comments. A "\n" in a value reads as a line
/// break and is written back the same way.
/// </summary>
public class IniFile
{
	/// <summary>
	/// Section names and keys use the default string comparer, so they match case-sensitively.
	/// </summary>
	private Dictionary<string, Dictionary<string, string>> FSections = new Dictionary<string, Dictionary<string, string>>();

	/// <summary>
	/// A missing file loads as empty.
	/// </summary>
	public void Load(string _file)
	{
		FSections.Clear();
		if (File.Exists(_file)) {
			Parse(File.ReadAllText(_file));
		}
	}

	public void Load(TextAsset _asset)
	{
		FSections.Clear();
		if (_asset != null) {
			Parse(_asset.text);
		}
	}

	private void Parse(string _text)
	{
		Dictionary<string, string> section = null;
		// Splitting on '\n' alone still handles Windows line ends, because Trim removes the
		// trailing '\r'.
		foreach (string raw in _text.Split('\n')) {
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith(";")) {
				continue;
			}
			// A repeated [Section] header goes on adding to the same map.
			if (line.StartsWith("[") && line.EndsWith("]")) {
				section = Section(line.Substring(1, line.Length - 2).Trim());
				continue;
			}
			int eq = line.IndexOf('=');
			// Key lines before any header are dropped, as are lines with no '=' or with '=' first
			// (eq is 0). A later duplicate key overwrites the earlier one. For example, "msg =
			// Hi\nthere" under [S] stores msg as Hi, a line break, then there.
			if (section != null && eq > 0) {
				section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			}
		}
	}

	private Dictionary<string, string> Section(string _name)
	{
		Dictionary<string, string> section;
		if (!FSections.TryGetValue(_name, out section)) {
			section = new Dictionary<string, string>();
			FSections[_name] = section;
		}
		return section;
	}

	public void Save(string _file)
	{
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, Dictionary<string, string>> section in FSections) {
			sb.Append("[").Append(section.Key).Append("]\n");
			foreach (KeyValuePair<string, string> pair in section.Value) {
				// Comments and blank lines are not written back; only sections and key lines are.
				sb.Append(pair.Key).Append("=").Append(pair.Value.Replace("\n", "\\n")).Append("\n");
			}
		}
		File.WriteAllText(_file, sb.ToString());
	}

	/// <summary>
	/// Null when the section is absent.
	/// </summary>
	public Dictionary<string, string> GetSection(string _section)
	{
		Dictionary<string, string> section;
		FSections.TryGetValue(_section, out section);
		return section;
	}

	public string GetValue_AsString(string _section, string _key, string _default)
	{
		Dictionary<string, string> section = GetSection(_section);
		string value;
		if (section == null || !section.TryGetValue(_key, out value)) {
			return _default;
		}
		return value;
	}

	public int GetValue_AsInt(string _section, string _key, int _default)
	{
		int value;
		// A missing key hands null to TryParse, which fails, so _default comes back; text such as
		// "12abc" also gives the default.
		return int.TryParse(GetValue_AsString(_section, _key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : _default;
	}

	public float GetValue_AsFloat(string _section, string _key, float _default)
	{
		float value;
		return float.TryParse(GetValue_AsString(_section, _key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : _default;
	}

	/// <summary>
	/// Makes the section when it is absent.
	/// </summary>
	public void SetKeyValue(string _section, string _key, string _value)
	{
		Section(_section)[_key] = _value;
	}

	public void RemoveAllSections()
	{
		FSections.Clear();
	}
}
