// Stand-in of the Unity engine (UnityEngine): the device and the native side. AndroidJavaClass/AndroidJavaObject stand for the
// Android activity: each call is printed on one line and answered with nothing (no purchase, no ad), but for the microphone
// check, which answers the permission that the Android side last reported;
// the microphone records silence; WWW makes a real HTTP request; ScreenCapture writes a PNG of the blank screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string ime;
		public AndroidJavaObject(string ime, params object[] args) { this.ime = ime; }
		static string Argumenti(object[] args) { return string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture))); }
		/// <summary>Every call that reached the Android side, in order, as printed.</summary>
		public static readonly List<string> Pozivi = new List<string>();
		static void Zapisi(string linija) { Pozivi.Add(linija); Console.WriteLine("Android: " + linija); }
		/// <summary>What the activity answers to a call: this device has not granted the microphone, so once Unity is up it says so.</summary>
		static readonly Dictionary<string, string[]> odgovori = new Dictionary<string, string[]>
		{
			{ "UpaljenUnity", new[] { "Komunikacija", "NemaPermisiju", "microphone" } },
		};
		/// <summary>The microphone permission, as the Android side last reported it (ImaPermisiju / NemaPermisiju).</summary>
		internal static bool mikrofon;
		public void Call(string metod, params object[] args)
		{
			Zapisi(metod + "(" + Argumenti(args) + ")");
			if (odgovori.TryGetValue(metod, out string[] o)) Engine.NativnaPoruka(o[0], o[1], o[2]);
		}
		public T Call<T>(string metod, params object[] args)
		{
			Zapisi(metod + "(" + Argumenti(args) + ")");
			if (metod == "CheckMicPermision") return (T)(object)mikrofon;
			if (typeof(T) == typeof(AndroidJavaObject) && metod.StartsWith("get") && !metod.StartsWith("getLaunchIntent")) return (T)(object)new AndroidJavaObject(metod.Substring(3));
			return default(T);
		}
		public void CallStatic(string metod, params object[] args) { Zapisi(ime + "." + metod + "(" + Argumenti(args) + ")"); }
		public T CallStatic<T>(string metod, params object[] args) { Zapisi(ime + "." + metod + "(" + Argumenti(args) + ")"); return default(T); }
		public T GetStatic<T>(string polje) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(polje) : default(T); }
		public T Get<T>(string polje) { return default(T); }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string ime) : base(ime) { } }

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> polja = new List<KeyValuePair<string, string>>();
		public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
		public void AddField(string ime, string vrednost) { polja.Add(new KeyValuePair<string, string>(ime, vrednost)); }
		public void AddField(string ime, int vrednost) { AddField(ime, vrednost.ToString()); }
		public byte[] data { get { return System.Text.Encoding.UTF8.GetBytes(string.Join("&", polja.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)))); } }
	}
	/// <summary>A real HTTP request; a coroutine that yields it waits until it is done.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly Task zadatak;
		byte[] odgovor = new byte[0];
		public string url { get; private set; }
		public string error { get; private set; }
		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] podaci, Dictionary<string, string> zaglavlja)
		{
			this.url = url;
			zadatak = Task.Run(async () =>
			{
				try
				{
					using (var klijent = new HttpClient { Timeout = TimeSpan.FromSeconds(20) })
					{
						var zahtev = new HttpRequestMessage(podaci == null ? HttpMethod.Get : HttpMethod.Post, url);
						if (podaci != null) zahtev.Content = new ByteArrayContent(podaci);
						foreach (var z in zaglavlja ?? new Dictionary<string, string>())
							if (!zahtev.Headers.TryAddWithoutValidation(z.Key, z.Value) && zahtev.Content != null) { zahtev.Content.Headers.Remove(z.Key); zahtev.Content.Headers.TryAddWithoutValidation(z.Key, z.Value); }
						var r = await klijent.SendAsync(zahtev);
						odgovor = await r.Content.ReadAsByteArrayAsync();
						if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e) { error = e.Message; }
			});
		}
		public bool isDone { get { return zadatak.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
		public byte[] bytes { get { return odgovor; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(odgovor); } }
		public void Dispose() { }
	}

	/// <summary>One microphone that records silence.</summary>
	public static class Microphone
	{
		static readonly Dictionary<string, float> pocetak = new Dictionary<string, float>();
		static readonly Dictionary<string, AudioClip> klipovi = new Dictionary<string, AudioClip>();
		public static string[] devices { get { return new[] { "Microphone" }; } }
		public static void GetDeviceCaps(string uredjaj, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }
		public static AudioClip Start(string uredjaj, bool loop, int sekunde, int frekvencija)
		{
			if (frekvencija <= 0) frekvencija = 44100;
			uredjaj = uredjaj ?? devices[0];
			pocetak[uredjaj] = Time.realtimeSinceStartup;
			return klipovi[uredjaj] = AudioClip.Create("Microphone", sekunde * frekvencija, 1, frekvencija, false);
		}
		public static int GetPosition(string uredjaj)
		{
			uredjaj = uredjaj ?? devices[0];
			if (!pocetak.TryGetValue(uredjaj, out float p)) return 0;
			AudioClip k = klipovi[uredjaj];
			return 1 + (int)((Time.realtimeSinceStartup - p) * k.frequency) % k.samples;
		}
		public static bool IsRecording(string uredjaj) { return pocetak.ContainsKey(uredjaj ?? devices[0]); }
		public static void End(string uredjaj) { pocetak.Remove(uredjaj ?? devices[0]); }
	}

	/// <summary>Writes a PNG of the blank screen, relative to Application.persistentDataPath as on a device.</summary>
	public static class ScreenCapture
	{
		public static void CaptureScreenshot(string putanja) { CaptureScreenshot(putanja, 1); }
		public static void CaptureScreenshot(string putanja, int uvecanje)
		{
			Texture2D t = new Texture2D(Screen.width * uvecanje, Screen.height * uvecanje);
			t.ReadPixels(new Rect(0, 0, t.width, t.height), 0, 0);
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, putanja.TrimStart('/')), t.EncodeToPNG());
		}
	}

	public enum TouchScreenKeyboardType { Default, EmailAddress = 7 }
	public class TouchScreenKeyboard
	{
		public string text = "";
		public bool active;
		public bool done { get { return !active; } }
		public static TouchScreenKeyboard Open(string tekst, TouchScreenKeyboardType tip = TouchScreenKeyboardType.Default) { return new TouchScreenKeyboard { text = tekst, active = true }; }
		public static bool hideInput;
	}
}
