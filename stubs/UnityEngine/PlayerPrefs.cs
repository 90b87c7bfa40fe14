// Stand-in for the engine's PlayerPrefs (the engine can't be had here): ints, floats and strings by
// key, loaded from and saved to a file that the player names, one "key<TAB>kind<TAB>value" a line.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : 0;
		}

		public static float GetFloat(string key)
		{
			return values.TryGetValue(key, out object v) && v is float f ? f : 0;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : "";
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		/// <summary>
		/// This stub's Load discards every value and rereads the named file. Unity has no Load; it
		/// keeps prefs in its own storage and also saves them when the application quits.
		/// </summary>
		public static void Load(string path)
		{
			DeleteAll();
			if(!File.Exists(path))
			{
				return;
			}
			foreach(string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t');
				if(part[1] == "int")
				{
					SetInt(part[0], int.Parse(part[2], CultureInfo.InvariantCulture));
				}
				else if(part[1] == "float")
				{
					SetFloat(part[0], float.Parse(part[2], CultureInfo.InvariantCulture));
				}
				else
				{
					SetString(part[0], part[2]);
				}
			}
		}

		public static void Save(string path)
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> kv in values)
			{
				string kind = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				lines.Add(kv.Key + "\t" + kind + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", kv.Value));
			}
			File.WriteAllLines(path, lines);
		}
	}
}
