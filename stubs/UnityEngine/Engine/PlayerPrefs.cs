// Stand-in for UnityEngine.PlayerPrefs: typed values kept in the file Host.PrefsFile (read on first use, written on every change and on Save).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> s_Values;
		private static string s_File;

		private static Dictionary<string, object> Values
		{
			get
			{
				// Changing Host.PrefsFile drops the values held in memory and reads the new file
				// instead; Unity has a single store per application.
				if(s_Values == null || s_File != Host.PrefsFile)
					Load();
				return s_Values;
			}
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Write();
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
			Write();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? string.Empty;
			Write();
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if(Values.Remove(key))
				Write();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}

		public static void Save()
		{
			Write();
		}

		// One value a line: type letter (i, f, s), tab, escaped key, tab, escaped value.
		private static void Load()
		{
			s_File = Host.PrefsFile;
			s_Values = new Dictionary<string, object>();
			if(string.IsNullOrEmpty(s_File) || !File.Exists(s_File))
				return;
			foreach(string line in File.ReadAllLines(s_File))
			{
				string[] parts = line.Split('\t');
				if(parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				switch(parts[0])
				{
				case "i":
					int i;
					if(int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
						s_Values[key] = i;
					break;
				case "f":
					float f;
					if(float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
						s_Values[key] = f;
					break;
				case "s":
					s_Values[key] = text;
					break;
				}
			}
		}

		private static void Write()
		{
			// With no file set, values live only in memory for the rest of the process, whereas
			// Unity keeps PlayerPrefs on disk across runs.
			if(string.IsNullOrEmpty(s_File))
				return;
			StringBuilder sb = new StringBuilder();
			foreach(KeyValuePair<string, object> pair in s_Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			try
			{
				string dir = Path.GetDirectoryName(Path.GetFullPath(s_File));
				if(!string.IsNullOrEmpty(dir))
					Directory.CreateDirectory(dir);
				File.WriteAllText(s_File, sb.ToString());
			}
			catch(Exception ex)
			{
				Host.Log("PlayerPrefs: cannot write " + s_File + ": " + ex.Message);
			}
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for(int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if(c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
