// Stand-in of the Unity engine (UnityEngine): the player loop, MonoBehaviour lifecycle, coroutines, Invoke, SendMessage,
// scene loading from the scenes that the host registers, and the blank scene that fills what a scene would have wired.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool probudjen, startovan, ukljucenPozvan;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator rutina) { return Engine.Pokreni(this, rutina, null); }
		public Coroutine StartCoroutine(string metod) { return StartCoroutine(metod, null); }
		public Coroutine StartCoroutine(string metod, object vrednost)
		{
			MethodInfo m = Engine.Metod(GetType(), metod, vrednost);
			if (m == null) { Debug.LogError("Coroutine '" + metod + "' couldn't be started!"); return null; }
			return Engine.Pokreni(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { vrednost }), metod);
		}
		public void StopCoroutine(string metod) { Engine.Zaustavi(this, c => c.ime == metod); }
		public void StopCoroutine(IEnumerator rutina) { Engine.Zaustavi(this, c => c.koren == rutina); }
		public void StopCoroutine(Coroutine rutina) { Engine.Zaustavi(this, c => c == rutina); }
		public void StopAllCoroutines() { Engine.Zaustavi(this, c => true); }

		public void Invoke(string metod, float posle) { Engine.pozivi.Add(new Engine.Poziv { vlasnik = this, metod = metod, vreme = Time.time + posle, ponavljanje = -1 }); }
		public void InvokeRepeating(string metod, float posle, float ponavljanje) { Engine.pozivi.Add(new Engine.Poziv { vlasnik = this, metod = metod, vreme = Time.time + posle, ponavljanje = ponavljanje }); }
		public void CancelInvoke() { Engine.pozivi.RemoveAll(p => p.vlasnik == this); }
		public void CancelInvoke(string metod) { Engine.pozivi.RemoveAll(p => p.vlasnik == this && p.metod == metod); }
		public bool IsInvoking() { return Engine.pozivi.Any(p => p.vlasnik == this); }
		public bool IsInvoking(string metod) { return Engine.pozivi.Any(p => p.vlasnik == this && p.metod == metod); }
		public static void print(object poruka) { Debug.Log(poruka); }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float sekunde; public WaitForSeconds(float s) { sekunde = s; } }
	public class WaitForSecondsRealtime : YieldInstruction { internal float sekunde; public WaitForSecondsRealtime(float s) { sekunde = s; } }
	public class WaitForFixedUpdate : YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public class AsyncOperation : YieldInstruction
	{
		internal bool gotovo;
		public bool isDone { get { return gotovo; } }
		/// <summary>
		/// Progress is a fixed 0.9 until the load finishes and 1 afterwards. In Unity it rises from
		/// 0 while the scene loads.
		/// </summary>
		public float progress { get { return gotovo ? 1f : 0.9f; } }
		public bool allowSceneActivation = true;
		/// <summary>
		/// Priority is stored but has no effect in this stub. Unity uses it to order pending
		/// asynchronous operations.
		/// </summary>
		public int priority;
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour vlasnik;
		internal IEnumerator koren;
		internal string ime;
		internal readonly Stack<IEnumerator> stek = new Stack<IEnumerator>();
		internal object cekanje;
		internal float doKada;
		internal int frejm;
		internal bool gotova;
	}

	/// <summary>The stand-in's player loop. The host registers scenes, sets the input of a frame and steps the loop.</summary>
	public static class Engine
	{
		internal class Poziv { public MonoBehaviour vlasnik; public string metod; public float vreme, ponavljanje; }

		static readonly List<GameObject> objekti = new List<GameObject>();
		static readonly List<MonoBehaviour> skripte = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> zaStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> rutine = new List<Coroutine>();
		internal static readonly List<Poziv> pozivi = new List<Poziv>();
		static readonly List<Action> zaSledeciFrejm = new List<Action>();
		static readonly List<KeyValuePair<Object, float>> zaUnistenje = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, Action> scene = new Dictionary<int, Action>();
		static int gradnja;
		internal static bool uSceni;
		static int? sledecaScena;
		static AsyncOperation sledecaOperacija;

		/// <summary>Project classes that the scenes carry wherever the code looks for them (GetComponent gives one).</summary>
		public static readonly HashSet<Type> SvudaPrisutni = new HashSet<Type>();
		/// <summary>Every exception thrown by a script callback, as Unity logs them.</summary>
		public static readonly List<Exception> Izuzeci = new List<Exception>();
		/// <summary>The active object under the pointer this frame (what Physics.Raycast answers).</summary>
		public static GameObject Pokazivac;
		/// <summary>Set by Application.Quit.</summary>
		public static bool Zavrseno;
		public static int TekucaScena { get; private set; }
		public static int Frejm { get; private set; }
		public static int BrojScena { get { return scene.Count == 0 ? 0 : scene.Keys.Max() + 1; } }

		public static void RegistrujScenu(int indeks, Action gradi) { scene[indeks] = gradi; }

		/// <summary>Drops everything (a new run of the program, for tests).</summary>
		public static void Resetuj()
		{
			foreach (GameObject g in objekti.ToList()) { g.unisten = true; foreach (Component c in g.komponente) c.unisten = true; }
			objekti.Clear(); skripte.Clear(); zaSledeciFrejm.Clear(); zaStart.Clear(); rutine.Clear(); pozivi.Clear(); zaUnistenje.Clear(); scene.Clear(); SvudaPrisutni.Clear(); Izuzeci.Clear();
			sledecaScena = null; sledecaOperacija = null; Pokazivac = null; Frejm = 0; TekucaScena = 0; Zavrseno = false;
			AndroidJavaObject.Pozivi.Clear();
			Time.Resetuj(); Input.Ocisti(); Input.mousePosition = Vector3.zero;
			SceneManager.sceneLoaded = null;
			PlayerPrefs.Ucitaj();
		}

		internal static IEnumerable<GameObject> SviObjekti() { return objekti.Where(g => !g.unisten).ToList(); }
		internal static void Dodaj(GameObject g) { objekti.Add(g); }

		// ---------------- lifecycle ----------------
		internal static void Dodata(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			skripte.Add(mb);
			if (gradnja == 0 && c.gameObject.activeInHierarchy) Probudi(mb);
		}

		static void Probudi(MonoBehaviour mb)
		{
			if (mb.probudjen || mb.unisten) return;
			mb.probudjen = true;
			Povezi(mb, mb.gameObject, mb.gameObject.izScene, 0);
			Javi(mb, "Awake");
			if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.unisten) Ukljuci(mb);
		}
		static void Ukljuci(MonoBehaviour mb)
		{
			if (mb.ukljucenPozvan) return;
			mb.ukljucenPozvan = true;
			if (!mb.startovan && !zaStart.Contains(mb)) zaStart.Add(mb);
			Javi(mb, "OnEnable");
		}
		static void Iskljuci(MonoBehaviour mb, bool deaktiviran)
		{
			if (!mb.ukljucenPozvan) return;
			mb.ukljucenPozvan = false;
			Javi(mb, "OnDisable");
			if (deaktiviran) Zaustavi(mb, c => true);
		}

		internal static void PromenjenaAktivnost(GameObject g, bool sada)
		{
			if (gradnja > 0) return;
			foreach (Transform t in g.transform.Potomci(true).ToList())
			{
				if (t.gameObject.activeInHierarchy != sada) continue;
				foreach (MonoBehaviour mb in t.gameObject.komponente.OfType<MonoBehaviour>().ToList())
				{
					if (sada) { if (!mb.probudjen) Probudi(mb); else if (mb.enabled) Ukljuci(mb); }
					else Iskljuci(mb, true);
				}
			}
		}
		internal static void PromenjenoUkljucenje(Behaviour b, bool sada)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || gradnja > 0) return;
			if (sada) { if (!mb.probudjen) Probudi(mb); else Ukljuci(mb); }
			else Iskljuci(mb, false);
		}

		internal static void ZakaziUnistenje(Object o, float t) { zaUnistenje.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
		internal static void Unisti(Object o)
		{
			if (o.unisten) return;
			if (o is Transform t) o = t.gameObject;
			if (o is GameObject g)
			{
				// The scripts hear OnDisable and OnDestroy while the hierarchy still stands, as in Unity.
				List<Transform> stablo = g.transform.Potomci(true).ToList();
				foreach (Transform d in stablo) foreach (Component c in d.gameObject.komponente.ToList()) UnistiDeo(c);
				foreach (Transform d in stablo) { d.gameObject.unisten = true; d.unisten = true; objekti.Remove(d.gameObject); if (Pokazivac == d.gameObject) Pokazivac = null; }
				if (!ReferenceEquals(g.transform.parent, null)) g.transform.parent.deca.Remove(g.transform);
			}
			else if (o is Component c) { UnistiDeo(c); c.gameObject.komponente.Remove(c); }
			else o.unisten = true;
		}
		static void UnistiDeo(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Iskljuci(mb, true);
				if (mb.probudjen) Javi(mb, "OnDestroy");
				skripte.Remove(mb); zaStart.Remove(mb);
				pozivi.RemoveAll(p => p.vlasnik == mb);
			}
			if (!(c is Transform)) c.unisten = true;
		}

		// ---------------- messages ----------------
		static readonly Dictionary<string, MethodInfo[]> metodi = new Dictionary<string, MethodInfo[]>();
		internal static MethodInfo Metod(Type tip, string ime, object vrednost)
		{
			string kljuc = tip.FullName + ":" + ime;
			if (!metodi.TryGetValue(kljuc, out MethodInfo[] kandidati))
			{
				var lista = new List<MethodInfo>();
				for (Type t = tip; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					lista.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == ime && m.GetParameters().Length <= 1 && !lista.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())));
				metodi[kljuc] = kandidati = lista.ToArray();
			}
			MethodInfo izbor = null;
			foreach (MethodInfo m in kandidati)
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 1 && vrednost != null && p[0].ParameterType.IsInstanceOfType(vrednost)) return m;
				if (p.Length == 1 && vrednost == null && !p[0].ParameterType.IsValueType) izbor = izbor ?? m;
				if (p.Length == 0) izbor = izbor ?? m;
			}
			if (izbor == null && vrednost is IConvertible)
				izbor = kandidati.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsPrimitive);
			return izbor;
		}
		static object Argument(MethodInfo m, object vrednost)
		{
			Type t = m.GetParameters()[0].ParameterType;
			if (vrednost == null || t.IsInstanceOfType(vrednost)) return vrednost;
			return Convert.ChangeType(vrednost, t);
		}
		/// <summary>Calls a method by name on one script, catching what it throws as Unity does. False when it has none.</summary>
		internal static bool Javi(MonoBehaviour mb, string ime, object vrednost = null)
		{
			MethodInfo m = Metod(mb.GetType(), ime, vrednost);
			if (m == null) return false;
			try
			{
				object rez = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { Argument(m, vrednost) });
				if (rez is IEnumerator rutina) Pokreni(mb, rutina, null);
			}
			catch (TargetInvocationException e) { Izuzetak(e.InnerException); }
			return true;
		}
		internal static void Izuzetak(Exception e)
		{
			Izuzeci.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(4)));
		}
		internal static bool Posalji(GameObject g, string metod, object vrednost)
		{
			bool primljeno = false;
			foreach (MonoBehaviour mb in g.komponente.OfType<MonoBehaviour>().ToList())
			{
				if (!mb.probudjen) Probudi(mb);
				primljeno |= Javi(mb, metod, vrednost);
			}
			return primljeno;
		}
		/// <summary>The application quits: OnApplicationQuit, then every object is destroyed (OnDisable, OnDestroy) and the saves are written.</summary>
		public static void Ugasi()
		{
			PosaljiSvima("OnApplicationQuit");
			foreach (GameObject g in objekti.Where(g => g.transform.parent == null).ToList()) Unisti(g);
			PlayerPrefs.Save();
			Zavrseno = true;
		}

		/// <summary>Sends a message to every active script (OnApplicationPause, OnApplicationQuit).</summary>
		public static void PosaljiSvima(string metod, object vrednost = null)
		{
			foreach (MonoBehaviour mb in skripte.ToList()) if (mb.isActiveAndEnabled && !mb.unisten) Javi(mb, metod, vrednost);
		}

		// ---------------- coroutines ----------------
		internal static Coroutine Pokreni(MonoBehaviour mb, IEnumerator rutina, string ime)
		{
			if (rutina == null) return null;
			if (!mb.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!"); return null; }
			Coroutine c = new Coroutine { vlasnik = mb, koren = rutina, ime = ime };
			c.stek.Push(rutina);
			rutine.Add(c);
			Pomeri(c);
			return c;
		}
		internal static void Zaustavi(MonoBehaviour mb, Func<Coroutine, bool> uslov)
		{
			foreach (Coroutine c in rutine.Where(c => c.vlasnik == mb && uslov(c)).ToList()) { c.gotova = true; rutine.Remove(c); }
		}
		static void Pomeri(Coroutine c)
		{
			while (!c.gotova)
			{
				IEnumerator vrh = c.stek.Peek();
				bool dalje;
				try { dalje = vrh.MoveNext(); }
				catch (Exception e) { Izuzetak(e); dalje = false; c.stek.Clear(); }
				if (!dalje)
				{
					if (c.stek.Count > 0) c.stek.Pop();
					if (c.stek.Count == 0) { c.gotova = true; rutine.Remove(c); return; }
					continue;
				}
				object y = vrh.Current;
				if (y is IEnumerator ugnjezdena && !(y is CustomYieldInstruction)) { c.stek.Push(ugnjezdena); continue; }
				c.cekanje = y; c.frejm = Frejm;
				if (y is WaitForSeconds w) c.doKada = Time.time + w.sekunde;
				if (y is WaitForSecondsRealtime r) c.doKada = Time.realtimeSinceStartup + r.sekunde;
				return;
			}
		}
		static bool Spremna(Coroutine c)
		{
			if (c.frejm >= Frejm) return false;
			switch (c.cekanje)
			{
				case WaitForSeconds _: return Time.time >= c.doKada;
				case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= c.doKada;
				case AsyncOperation a: return a.isDone;
				case Coroutine u: return u.gotova;
				case CustomYieldInstruction k: return !k.keepWaiting;
				// Any other yielded value resumes in the next frame's coroutine pass, after Update
				// and Invoke. That includes null, WaitForFixedUpdate and WaitForEndOfFrame. Unity
				// resumes WaitForEndOfFrame at the end of the same frame and WaitForFixedUpdate
				// after the physics step.
				default: return true;
			}
		}

		/// <summary>Delivers a message from the native side to an object, as UnitySendMessage does, at the start of the next frame.</summary>
		public static void NativnaPoruka(string objekat, string metod, string arg)
		{
			if (arg == "microphone" && (metod == "ImaPermisiju" || metod == "NemaPermisiju")) AndroidJavaObject.mikrofon = metod == "ImaPermisiju";
			zaSledeciFrejm.Add(() =>
			{
				GameObject g = GameObject.Find(objekat);
				if (g == null) Debug.LogError("UnitySendMessage: object " + objekat + " not found");
				else g.SendMessage(metod, arg);
			});
		}

		// ---------------- the frame ----------------
		/// <summary>One frame of the player loop, <paramref name="dt"/> seconds long.</summary>
		public static void Korak(float dt)
		{
			// A frame runs queued native messages, Start, Update, due Invoke calls, coroutines,
			// LateUpdate and due destructions in that order. FixedUpdate and OnGUI, which Unity
			// also calls each frame, are never called here.
			Frejm++;
			Time.Pomeri(dt);
			foreach (Action a in zaSledeciFrejm.ToList()) { zaSledeciFrejm.Remove(a); a(); }
			foreach (MonoBehaviour mb in zaStart.ToList())
			{
				zaStart.Remove(mb);
				if (mb.unisten || mb.startovan || !mb.isActiveAndEnabled) continue;
				mb.startovan = true;
				Javi(mb, "Start");
			}
			foreach (MonoBehaviour mb in skripte.ToList()) if (mb.startovan && mb.isActiveAndEnabled && !mb.unisten) Javi(mb, "Update");
			foreach (Poziv p in pozivi.Where(p => p.vreme <= Time.time).ToList())
			{
				if (!pozivi.Contains(p)) continue;
				if (p.ponavljanje < 0) pozivi.Remove(p); else p.vreme += Math.Max(p.ponavljanje, 0.0001f);
				if (!p.vlasnik.unisten && !Javi(p.vlasnik, p.metod)) Debug.LogError("Trying to Invoke method: " + p.vlasnik.GetType().Name + "." + p.metod + " couldn't be called.");
			}
			foreach (Coroutine c in rutine.ToList()) if (!c.gotova && Spremna(c)) Pomeri(c);
			foreach (MonoBehaviour mb in skripte.ToList()) if (mb.startovan && mb.isActiveAndEnabled && !mb.unisten) Javi(mb, "LateUpdate");
			foreach (var u in zaUnistenje.Where(u => u.Value <= Time.time).ToList()) { zaUnistenje.Remove(u); Unisti(u.Key); }
			Input.Ocisti();
			// PlayerPrefs are written out at the end of every frame in this stub. Unity writes
			// them on an explicit Save and when the application quits.
			PlayerPrefs.Save();
			if (sledecaScena.HasValue && (sledecaOperacija == null || sledecaOperacija.allowSceneActivation)) Ucitaj();
		}

		// ---------------- scenes ----------------
		internal static AsyncOperation ZakaziScenu(int indeks)
		{
			sledecaScena = indeks;
			sledecaOperacija = new AsyncOperation();
			return sledecaOperacija;
		}
		/// <summary>Loads a scene now: keeps what is DontDestroyOnLoad, drops the rest, builds the registered scene.</summary>
		public static void UcitajScenu(int indeks) { sledecaScena = indeks; sledecaOperacija = null; Ucitaj(); }
		static void Ucitaj()
		{
			int indeks = sledecaScena.Value;
			AsyncOperation op = sledecaOperacija;
			sledecaScena = null; sledecaOperacija = null;
			foreach (GameObject g in objekti.Where(g => g.transform.parent == null && !g.trajan).ToList()) Unisti(g);
			foreach (var u in zaUnistenje.ToList()) if (u.Key is GameObject g && g.unisten) zaUnistenje.Remove(u);
			TekucaScena = indeks;
			Time.timeSinceLevelLoad = 0;
			int pre = objekti.Count;
			gradnja++; uSceni = true;
			try { if (scene.TryGetValue(indeks, out Action gradi)) gradi(); else Debug.LogError("Scene " + indeks + " couldn't be loaded because it has not been added to the build settings"); }
			finally { gradnja--; uSceni = false; }
			// A scene that builds no main camera gets an added Main Camera object here. Unity
			// loads a scene without a camera as it is.
			if (Camera.main == null) new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
			List<GameObject> novi = objekti.Skip(pre).ToList();
			foreach (GameObject g in novi) foreach (MonoBehaviour mb in g.komponente.OfType<MonoBehaviour>().ToList()) if (!mb.probudjen && g.activeInHierarchy) Probudi(mb);
			if (op != null) op.gotovo = true;
			SceneManager.sceneLoaded?.Invoke(SceneManager.GetActiveScene(), LoadSceneMode.Single);
		}

		// ---------------- the blank scene ----------------
		static readonly Type[] sredstva = { typeof(Material), typeof(Font), typeof(AudioClip), typeof(Sprite), typeof(Texture2D), typeof(Texture), typeof(TextAsset), typeof(AnimationClip) };
		static bool IzProjekta(Type t) { return t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"); }

		/// <summary>Fills the references that a scene would have wired and that are still empty; a script added at run time
		/// gets only what Unity's serializer gives it: empty strings, arrays, lists and serializable classes.</summary>
		static void Povezi(object vlasnik, GameObject go, bool scena, int dubina)
		{
			for (Type tip = vlasnik.GetType(); tip != null && tip != typeof(MonoBehaviour) && tip != typeof(object); tip = tip.BaseType)
				foreach (FieldInfo f in tip.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unity leaves an unassigned serialized reference null. Before Awake, this
					// stub fills each empty public or SerializeField field instead. For an object
					// built by a scene, that can be an object named like the field, a matching
					// component found anywhere, or a new child object.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(vlasnik) != null) continue;
					object vrednost = Prazno(f.FieldType, f.Name, go, scena, dubina);
					if (vrednost != null) f.SetValue(vlasnik, vrednost);
				}
		}
		static object Prazno(Type t, string ime, GameObject go, bool scena, int dubina)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (!scena && typeof(Object).IsAssignableFrom(t)) return null;
			if (sredstva.Contains(t) || t == typeof(Gradient) || t == typeof(AnimationCurve)) { object s = Activator.CreateInstance(t); if (s is Object o) o.name = ime; return s; }
			if (t == typeof(GameObject) || t == typeof(Transform))
			{
				GameObject nadjen = objekti.FirstOrDefault(g => !g.unisten && g.name == ime) ?? PrazanObjekat(ime, go.transform);
				return t == typeof(GameObject) ? (object)nadjen : nadjen.transform;
			}
			if (typeof(Component).IsAssignableFrom(t))
			{
				Component nadjen = objekti.Where(g => !g.unisten && g.name == ime).SelectMany(g => g.komponente).FirstOrDefault(c => t.IsInstanceOfType(c));
				if (nadjen == null && (IzProjekta(t) || t == typeof(Camera))) nadjen = objekti.Where(g => !g.unisten).SelectMany(g => g.komponente).FirstOrDefault(c => t.IsInstanceOfType(c));
				if (nadjen == null && !IzProjekta(t)) nadjen = PrazanObjekat(ime, go.transform).GetComponent(t);
				return nadjen;
			}
			if (dubina < 3 && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
			{
				object o = Activator.CreateInstance(t);
				Povezi(o, go, scena, dubina + 1);
				return o;
			}
			return null;
		}
		internal static GameObject PrazanObjekat(string ime, Transform roditelj)
		{
			gradnja++;
			GameObject g;
			try { g = new GameObject(ime); g.transform.SetParent(roditelj, false); }
			finally { gradnja--; }
			return g;
		}
		internal static Component PrazanDeo(GameObject g, Type t)
		{
			if (g.unisten) return null;
			if (t == typeof(Collider)) t = typeof(BoxCollider);
			if (t == typeof(Renderer)) t = g.komponente.Any(c => c is TextMesh) ? typeof(MeshRenderer) : typeof(SpriteRenderer);
			if (t.IsAbstract || !typeof(Component).IsAssignableFrom(t)) return null;
			if (IzProjekta(t) && !SvudaPrisutni.Contains(t)) return null;
			if (t == typeof(RectTransform)) return null;
			return g.AddComponent(t);
		}

		// ---------------- Instantiate ----------------
		internal static GameObject Kopiraj(GameObject izvor, Transform roditelj)
		{
			var mapa = new Dictionary<Object, Object>();
			gradnja++;
			GameObject kopija;
			try { kopija = KopirajStablo(izvor, roditelj, mapa); }
			finally { gradnja--; }
			kopija.name = izvor.name + "(Clone)";
			foreach (var par in mapa.ToList())
				if (par.Value is Component c && !(c is Transform))
					for (Type tip = c.GetType(); tip != null && tip != typeof(Object); tip = tip.BaseType)
						foreach (FieldInfo f in tip.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(c);
							if (v is Object o && mapa.TryGetValue(o, out Object novi)) f.SetValue(c, novi);
							else if (v is Array niz && typeof(Object).IsAssignableFrom(niz.GetType().GetElementType()))
							{
								Array n = (Array)niz.Clone();
								for (int i = 0; i < n.Length; i++) if (n.GetValue(i) is Object e && mapa.TryGetValue(e, out Object ne)) n.SetValue(ne, i);
								f.SetValue(c, n);
							}
						}
			if (kopija.activeInHierarchy)
				foreach (Transform t in kopija.transform.Potomci(false).ToList())
					foreach (MonoBehaviour mb in t.gameObject.komponente.OfType<MonoBehaviour>().ToList()) if (gradnja == 0) Probudi(mb);
			return kopija;
		}
		static GameObject KopirajStablo(GameObject izvor, Transform roditelj, Dictionary<Object, Object> mapa)
		{
			GameObject g = new GameObject(izvor.name) { tag = izvor.tag, layer = izvor.layer };
			g.aktivan = izvor.aktivan;
			mapa[izvor] = g; mapa[izvor.transform] = g.transform;
			g.transform.SetParent(roditelj, false);
			g.transform.localPosition = izvor.transform.localPosition; g.transform.localRotation = izvor.transform.localRotation; g.transform.localScale = izvor.transform.localScale;
			foreach (Component c in izvor.komponente.Skip(1))
			{
				Component k = (Component)c.Kopija();
				k.go = g;
				if (k is MonoBehaviour mb) { mb.probudjen = mb.startovan = mb.ukljucenPozvan = false; }
				g.komponente.Add(k);
				mapa[c] = k;
				Dodata(k);
			}
			foreach (Transform d in izvor.transform.deca.ToList()) KopirajStablo(d.gameObject, g.transform, mapa);
			return g;
		}
	}
}
