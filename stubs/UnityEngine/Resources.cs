// Stand-in for Unity's Resources and asset types: TextAssets read from Resources/ next to the program, blank placeholders for art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] mBytes;

		public TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			mBytes = bytes;
		}

		public byte[] bytes
		{
			get { return mBytes; }
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Texture2D));
		}

		// A TextAsset comes from the file Resources/<path>.* (null without one); any other type is a
		// blank placeholder named by its path, since the art is not shipped. The same path gives the same object.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + "|" + path;
			Object asset;
			if (loaded.TryGetValue(key, out asset))
			{
				return asset;
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				asset = LoadText(path);
			}
			else
			{
				asset = Placeholder(path, systemTypeInstance);
			}
			if (asset != null)
			{
				loaded[key] = asset;
			}
			return asset;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}

		internal static void Clear()
		{
			loaded.Clear();
		}

		static TextAsset LoadText(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			string file = Path.GetFileName(full);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			List<string> files = new List<string>(Directory.GetFiles(dir));
			files.Sort(StringComparer.Ordinal);
			foreach (string f in files)
			{
				// Unity's asset paths ignore case.
				if (string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".meta", StringComparison.Ordinal))
				{
					return new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f));
				}
			}
			return null;
		}

		// Components (NGUI's UIFont) are made without a GameObject.
		static Object Placeholder(string path, Type type)
		{
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract)
			{
				return null;
			}
			Object asset;
			if (type.GetConstructor(new Type[] { typeof(string) }) != null)
			{
				asset = (Object)Activator.CreateInstance(type, path);
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
			}
			asset.name = path;
			return asset;
		}
	}
}
