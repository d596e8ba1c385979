// Stands in for the third-party KVF key-value file package that holds the save file (coins): a
// small working key-value file, plain text, one key=value a line.
using System.Collections.Generic;
using System.IO;

namespace KVF
{
	public class KVFFile
	{
		Dictionary<string, string> mValues = new Dictionary<string, string>();
		bool mAutoSerialize;
		string mAutoPath;

		public KVFFile() { }

		/// <summary>Reads the file at path; empty when there is none.</summary>
		public KVFFile(string path)
		{
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					mValues[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		/// <summary>Writes every key to path.</summary>
		public void Serialize(string path, bool overwrite)
		{
			if (!overwrite && File.Exists(path))
				return;
			string dir = Path.GetDirectoryName(path);
			if (dir != "")
				Directory.CreateDirectory(dir);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in mValues)
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}

		/// <summary>With on, every Set writes the file at path.</summary>
		public void SetAutoSerialize(bool on, string path)
		{
			mAutoSerialize = on;
			mAutoPath = path;
		}

		public int GetInt(string key, int defaultValue)
		{
			string v;
			int i;
			return mValues.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}

		public void SetInt(string key, int value)
		{
			mValues[key] = value.ToString();
			if (mAutoSerialize)
				Serialize(mAutoPath, true);
		}
	}
}
