/*
 * Keeps preset metadata (a display name, the path of its settings file and a default flag) and the
 * list types that hold presets. Building a preset from a path takes the name from the file name
 * without extension and creates a minimal XML settings file when none exists. RenameFile later
 * moves that file so its name matches the current Name. Support entries compare by their setting
 * alone.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NahimicSettingsIPCLib;

namespace ZaldeNix
{
	public class NSPresetSupportList : List<NSPresetSupportEntry>
	{
		public NSPresetSupportList()
		{
		}
	}

	public class NSPresetSupportEntry
	{
		public ENahimicSetting NSetting { get; set; }

		/// <summary>
		/// Equality and hash code both come only from NSetting, so entries with the same setting
		/// count as duplicates.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((NSPresetSupportEntry)obj).NSetting.Equals(NSetting);
		}

		public override int GetHashCode()
		{
			return NSetting.GetHashCode();
		}
	}

	public class NSPreset
	{
		string _name;
		public string Name
		{
			get { return _name; }
			set
			{
				if (value != _name)
				{
					_name = value;
				}
			}
		}
		public string FileName { get; set; }
		public bool IsDefault { get; set; }

		public NSPreset()
		{
			_name = "";
			FileName = "";
		}

		public NSPreset(string fileName)
		{
			FileName = fileName;
			Name = Path.GetFileNameWithoutExtension(fileName);

			if (!File.Exists(FileName))
			{
				FileStream fs = File.Create(FileName);
				using (StreamWriter outfile = new StreamWriter(fs))
				{
					outfile.Write(@"<?xml version=""1.0"" ?><nhBriveriaU7Settings><Settings></Settings></nhBriveriaU7Settings>" + '\n');
					outfile.Flush();
					outfile.Close();
					outfile.Dispose();
				}

				fs.Close();
				fs.Dispose();
			}
		}

		public void RenameFile()
		{
			string path = Path.GetDirectoryName(FileName);

			if (File.Exists(FileName))
			{
				// Example: FileName dir/Old.nsx with Name New gives dir/New.nsx.
				string file = path + @"/" + Name + ".nsx";
				if (!File.Exists(file))
				{
					File.Move(FileName, file);
				}

				FileName = file;
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class NSPresetList : ObservableCollection<NSPreset>
	{
		public NSPresetList() : base()
		{
		}
	}
}
