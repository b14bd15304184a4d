// Stand-in of the Unity engine (UnityEngine): assets (textures, sprites, materials, fonts, clips), Resources and PlayerPrefs.
// Textures keep their pixels; PNG encoding and decoding hand on to the BigGustave package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pikseli;
		public Texture2D() : this(2, 2) { }
		public Texture2D(int w, int h) { Resize(w, h); }
		public Texture2D(int w, int h, TextureFormat format, bool mipmap) : this(w, h) { this.format = format; }
		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		internal override object Kopija() { Texture2D t = (Texture2D)MemberwiseClone(); t.pikseli = (Color[])pikseli.Clone(); return t; }

		public bool Resize(int w, int h) { width = w; height = h; pikseli = new Color[w * h]; return true; }
		/// <summary>
		/// Out-of-range coordinates are clamped whatever wrapMode says. Unity repeats them under
		/// Repeat, so GetPixelBilinear at the edges differs too.
		/// </summary>
		public Color GetPixel(int x, int y) { x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1); return pikseli[y * width + x]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pikseli[y * width + x] = c; }
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = x - x0, fy = y - y0;
			Color dole = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx), gore = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
			return Color.Lerp(dole, gore, fy);
		}
		public Color[] GetPixels() { return (Color[])pikseli.Clone(); }
		public void SetPixels(Color[] c) { if (c.Length != pikseli.Length) throw new ArgumentException("Array size must be at least width*height"); Array.Copy(c, pikseli, c.Length); }
		public void Apply() { }
		public void Apply(bool mip) { }
		/// <summary>
		/// Nothing is uploaded. With the second argument true, Unity makes the pixels unreadable,
		/// while here they stay readable.
		/// </summary>
		public void Apply(bool mip, bool neCitljiv) { }
		/// <summary>The screen is blank: reading it gives black pixels.</summary>
		public void ReadPixels(Rect r, int dx, int dy) { for (int y = 0; y < (int)r.height; y++) for (int x = 0; x < (int)r.width; x++) SetPixel(dx + x, dy + y, Color.black); }

		public byte[] EncodeToPNG()
		{
			var png = BigGustave.PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color32 c = GetPixel(x, y);
					png.SetPixel(new BigGustave.Pixel(c.r, c.g, c.b, c.a, false), x, height - 1 - y);
				}
			using (var tok = new MemoryStream()) { png.Save(tok); return tok.ToArray(); }
		}
		/// <summary>
		/// Decodes PNG only. Unity also takes JPG, which here returns false and leaves the texture
		/// unchanged.
		/// </summary>
		public bool LoadImage(byte[] podaci)
		{
			BigGustave.Png png;
			try { png = BigGustave.Png.Open(podaci); } catch (Exception) { return false; }
			Resize(png.Width, png.Height);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					BigGustave.Pixel p = png.GetPixel(x, height - 1 - y);
					pikseli[y * width + x] = new Color32(p.R, p.G, p.B, p.A);
				}
			return true;
		}
	}

	public class RenderTexture : Texture { }

	public enum SpriteMeshType { FullRect, Tight }
	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) { return new Sprite { texture = t, rect = r, pivot = pivot }; }
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot, float ppu) { return Create(t, r, pivot); }
	}

	/// <summary>
	/// Gives a shader for any name. Unity returns null when none is found.
	/// </summary>
	public class Shader : Object { public static Shader Find(string ime) { return new Shader { name = ime }; } }
	public class Material : Object
	{
		public Material() { }
		public Material(Shader s) { shader = s; }
		/// <summary>
		/// Unity copies every property. Here mainTextureScale and values set through SetColor or
		/// SetFloat are not copied.
		/// </summary>
		public Material(Material m) { name = m.name; shader = m.shader; color = m.color; mainTexture = m.mainTexture; mainTextureOffset = m.mainTextureOffset; }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		readonly Dictionary<string, object> svojstva = new Dictionary<string, object>();
		public void SetColor(string ime, Color c) { if (ime == "_Color") color = c; else svojstva[ime] = c; }
		public Color GetColor(string ime) { return ime == "_Color" ? color : svojstva.TryGetValue(ime, out object c) ? (Color)c : Color.white; }
		public void SetFloat(string ime, float f) { svojstva[ime] = f; }
		public float GetFloat(string ime) { return svojstva.TryGetValue(ime, out object f) ? (float)f : 0f; }
		/// <summary>
		/// The property name is ignored and the main texture is changed, unlike Unity, which sets
		/// the named property.
		/// </summary>
		public void SetTextureOffset(string ime, Vector2 o) { mainTextureOffset = o; }
		public void SetTexture(string ime, Texture t) { mainTexture = t; }
	}

	public class Font : Object { }
	public class AnimationClip : Object { public float length { get; set; } }

	public class AudioClip : Object
	{
		float[] uzorci = new float[0];
		public int frequency { get; private set; } = 44100;
		public int channels { get; private set; } = 1;
		public int samples { get { return uzorci.Length / channels; } }
		public float length { get { return (float)samples / frequency; } }
		public static AudioClip Create(string ime, int duzina, int kanali, int frekvencija, bool stream)
		{
			return new AudioClip { name = ime, uzorci = new float[duzina * kanali], channels = kanali, frequency = frekvencija };
		}
		public bool GetData(float[] podaci, int pomeraj) { for (int i = 0; i < podaci.Length; i++) podaci[i] = uzorci.Length == 0 ? 0 : uzorci[(pomeraj * channels + i) % uzorci.Length]; return true; }
		public bool SetData(float[] podaci, int pomeraj) { for (int i = 0; i < podaci.Length && pomeraj * channels + i < uzorci.Length; i++) uzorci[pomeraj * channels + i] = podaci[i]; return true; }
	}

	[Serializable]
	public struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color c, float t) { color = c; time = t; } }
	[Serializable]
	public class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		public Color Evaluate(float t)
		{
			GradientColorKey[] k = colorKeys;
			if (t <= k[0].time) return k[0].color;
			for (int i = 1; i < k.Length; i++)
				if (t <= k[i].time) return Color.Lerp(k[i - 1].color, k[i].color, (t - k[i - 1].time) / Math.Max(k[i].time - k[i - 1].time, 1e-6f));
			return k[k.Length - 1].color;
		}
	}
	/// <summary>
	/// Evaluate returns its argument unchanged. Unity evaluates the curve's keys.
	/// </summary>
	[Serializable]
	public class AnimationCurve { public float Evaluate(float t) { return t; } }

	public class TextAsset : Object
	{
		public TextAsset() { }
		public TextAsset(string tekst) { text = tekst; }
		public string text { get; private set; } = "";
		/// <summary>
		/// The text is encoded again as UTF-8, not the file's raw bytes as in Unity, so binary
		/// content is not kept.
		/// </summary>
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
		public override string ToString() { return text; }
	}

	/// <summary>Reads the files under src/Resources (copied beside the program): text as TextAsset, PNG as Texture2D.</summary>
	public static class Resources
	{
		public static Object Load(string putanja)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(putanja) ?? "");
			if (!Directory.Exists(dir)) return null;
			string fajl = Directory.GetFiles(dir, Path.GetFileName(putanja) + ".*").OrderBy(f => f).FirstOrDefault();
			if (fajl == null) return null;
			if (fajl.EndsWith(".png") || fajl.EndsWith(".jpg"))
			{
				Texture2D t = new Texture2D { name = Path.GetFileName(putanja) };
				t.LoadImage(File.ReadAllBytes(fajl));
				return t;
			}
			return new TextAsset(File.ReadAllText(fajl)) { name = Path.GetFileName(putanja) };
		}
		/// <summary>
		/// Takes the first file of that name in path order and casts only after that. A PNG that
		/// sorts after a same-named text file therefore gives null, where Unity returns the asset
		/// of type T.
		/// </summary>
		public static T Load<T>(string putanja) where T : Object { return Load(putanja) as T; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { gotovo = true }; }
	}

	/// <summary>Kept in a file under Application.persistentDataPath, written at the end of the frame that changed it (and on Save),
	/// so a restart keeps the save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> vrednosti;
		static string fajl;
		static bool promenjeno;
		static Dictionary<string, object> V { get { if (vrednosti == null) Ucitaj(); return vrednosti; } }

		/// <summary>Reads the saved file again (a new run of the program), after writing what is pending.</summary>
		public static void Ucitaj()
		{
			Save();
			fajl = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			vrednosti = new Dictionary<string, object>();
			if (!File.Exists(fajl)) return;
			foreach (string red in File.ReadAllLines(fajl))
			{
				string[] d = red.Split('\t');
				if (d.Length < 3) continue;
				string kljuc = Uri.UnescapeDataString(d[1]), v = Uri.UnescapeDataString(d[2]);
				vrednosti[kljuc] = d[0] == "i" ? int.Parse(v) : d[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
			}
		}
		static void Zapisi() { promenjeno = true; }
		/// <summary>Every saved key with its value, for the host's `prefs` line.</summary>
		public static IEnumerable<KeyValuePair<string, object>> Sve() { return V.OrderBy(p => p.Key, StringComparer.Ordinal); }

		public static int GetInt(string k, int d = 0) { return V.TryGetValue(k, out object v) && v is int i ? i : d; }
		public static float GetFloat(string k, float d = 0f) { return V.TryGetValue(k, out object v) && v is float f ? f : d; }
		public static string GetString(string k, string d = "") { return V.TryGetValue(k, out object v) && v is string s ? s : d; }
		public static void SetInt(string k, int v) { V[k] = v; Zapisi(); }
		public static void SetFloat(string k, float v) { V[k] = v; Zapisi(); }
		public static void SetString(string k, string v) { V[k] = v ?? ""; Zapisi(); }
		public static bool HasKey(string k) { return V.ContainsKey(k); }
		public static void DeleteKey(string k) { if (V.Remove(k)) Zapisi(); }
		public static void DeleteAll() { V.Clear(); Zapisi(); }
		public static void Save()
		{
			if (!promenjeno) return;
			promenjeno = false;
			File.WriteAllLines(fajl, vrednosti.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}
}
