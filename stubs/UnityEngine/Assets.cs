// Stand-in for Unity's assets (Resources, AssetBundle, TextAsset, WWW and the art types). Text
// assets are read from EnginePlayer.DataPath; a prefab is a blank placeholder GameObject and art
// (sprites, textures, audio, fonts, materials) is a blank object named after its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		internal static string FindText(string path)
		{
			foreach (string ext in EnginePlayer.TextExtensions)
			{
				string file = Locate(path + ext);
				if (file != null && File.Exists(file))
				{
					return file;
				}
			}
			return null;
		}

		// DataPath/path; where that doesn't exist, each segment matches ignoring case.
		static string Locate(string path)
		{
			string found = EnginePlayer.DataPath;
			foreach (string part in path.Split('/'))
			{
				string next = Path.Combine(found, part);
				if (!File.Exists(next) && !Directory.Exists(next))
				{
					next = Directory.Exists(found) ? Directory.EnumerateFileSystemEntries(found).FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) : null;
					if (next == null)
					{
						return null;
					}
				}
				found = next;
			}
			return found;
		}

		internal static Object Asset(string path, Type type)
		{
			string key = type.FullName + ":" + EnginePlayer.DataPath + ":" + path;
			if (s_assets.TryGetValue(key, out Object found) && !Object.IsNull(found))
			{
				return found;
			}
			Object asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(TextAsset))
			{
				string file = FindText(path);
				if (file == null)
				{
					return null;
				}
				asset = new TextAsset(File.ReadAllBytes(file));
			}
			else if (type == typeof(GameObject) || type == typeof(Object))
			{
				if (type == typeof(Object) && FindText(path) != null)
				{
					return Asset(path, typeof(TextAsset));
				}
				var go = new GameObject(name);
				go.m_placeholder = true;
				go.m_asset = true;
				asset = go;
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				return ((GameObject)Asset(path, typeof(GameObject))).GetComponent(type);
			}
			else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
			{
				asset = (Object)Activator.CreateInstance(type, true);
			}
			else
			{
				return null;
			}
			asset.name = name;
			s_assets[key] = asset;
			return asset;
		}

		/// <summary>
		/// A path with nothing at it still gives an asset here: a GameObject, component or other
		/// concrete object type comes back as a blank placeholder, unlike Unity's Resources.Load,
		/// which returns null; only a TextAsset without a file gives null.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			return Asset(path, typeof(T)) as T;
		}

		public static ResourceRequest LoadAsync(string path)
		{
			// The request is already complete when returned, unlike Unity, where isDone stays
			// false until the load ends on a later frame.
			return new ResourceRequest { m_asset = Asset(path, typeof(Object)), m_done = true };
		}

		public static Object GetBuiltinResource(Type type, string path)
		{
			return Asset(path, type);
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Nothing is unloaded and the operation is done at once, unlike Unity, which frees
			// unreferenced assets asynchronously.
			return new AsyncOperation { m_done = true };
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_asset;

		public Object asset
		{
			get { return m_asset; }
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		internal TextAsset() : this(new byte[0])
		{
		}

		internal TextAsset(byte[] bytes)
		{
			m_bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_bytes); }
		}

		public byte[] bytes
		{
			get { return m_bytes; }
		}
	}

	// An asset bundle is the folder DataPath/<bundle name>: text assets are read from it (or from
	// DataPath itself), any other asset is a blank placeholder.
	public class AssetBundle : Object
	{
		public static AssetBundle LoadFromFile(string path)
		{
			// No file is read and a bundle comes back for any path, unlike Unity, which returns
			// null when the file can't be loaded.
			return new AssetBundle { name = Path.GetFileName(path) };
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			return LoadAsset(name, typeof(T)) as T;
		}

		public Object LoadAsset(string name, Type type)
		{
			if (type == typeof(AssetBundleManifest))
			{
				return new AssetBundleManifest(Resources.FindText(this.name + "/" + name)) { name = name };
			}
			string path = Resources.FindText(this.name + "/" + name) != null ? this.name + "/" + name : name;
			return Resources.Asset(path, type);
		}

		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			return new AssetBundleRequest { m_asset = LoadAsset(name, type), m_done = true };
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			// The argument is ignored and only the bundle is marked destroyed, whereas Unity,
			// given true, also destroys the assets loaded from it.
			m_destroyed = true;
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object m_asset;

		public Object asset
		{
			get { return m_asset; }
		}
	}

	// Read from the manifest bundle's text: one "bundle version" line per bundle; a bundle's hash
	// is its version, so raising a version there makes the bundle new.
	public class AssetBundleManifest : Object
	{
		readonly List<KeyValuePair<string, string>> m_bundles = new List<KeyValuePair<string, string>>();

		internal AssetBundleManifest(string file)
		{
			foreach (string line in file == null ? new string[0] : File.ReadAllLines(file))
			{
				string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 2)
				{
					m_bundles.Add(new KeyValuePair<string, string>(words[0], words[1]));
				}
			}
		}

		public string[] GetAllAssetBundles()
		{
			return m_bundles.Select(b => b.Key).ToArray();
		}

		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			return new Hash128 { m_text = m_bundles.FirstOrDefault(b => b.Key == assetBundleName).Value };
		}
	}

	public struct Hash128
	{
		internal string m_text;

		public override string ToString()
		{
			return m_text ?? new string('0', 32);
		}
	}

	public class Texture : Object
	{
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
		}

		internal Texture2D()
		{
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
		}

		public bool LoadImage(byte[] data)
		{
			// Any non-empty data is accepted without decoding and the texture is left unchanged,
			// whereas Unity returns false for data that isn't a PNG or JPG image.
			return data != null && data.Length > 0;
		}

		public void Apply()
		{
		}
	}

	public class Sprite : Object
	{
		public Rect rect { get; set; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a new shader, unlike Unity, which returns null when no shader of that
			// name exists.
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
		}

		internal Material()
		{
		}

		public Texture mainTexture { get; set; }

		public void SetFloat(string name, float value)
		{
		}
	}

	public class Mesh : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Font : Object
	{
	}

	public class WWWForm
	{
		readonly StringBuilder m_data = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			m_data.Append(m_data.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(m_data.ToString()); }
		}

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
	}

	// A real HTTP request. The player's frames are simulated time, so the first look at isDone
	// waits for the answer: every request completes within one frame of the game.
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly System.Threading.Tasks.Task m_task;
		readonly string m_url;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url) : this(url, (byte[])null, null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
		{
		}

		WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_url = url;
			m_task = Send(postData, headers);
		}

		async System.Threading.Tasks.Task Send(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, m_url);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					foreach (KeyValuePair<string, string> h in headers ?? new Dictionary<string, string>())
					{
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				}
				HttpResponseMessage response = await s_client.SendAsync(request).ConfigureAwait(false);
				m_bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
				{
					m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_error = e.GetBaseException().Message;
			}
		}

		public bool isDone
		{
			get
			{
				m_task.Wait();
				return true;
			}
		}

		public override bool keepWaiting
		{
			get { return !isDone; }
		}

		public string error
		{
			get { return isDone ? m_error : null; }
		}

		public string text
		{
			get { return isDone ? Encoding.UTF8.GetString(m_bytes) : null; }
		}
	}
}
