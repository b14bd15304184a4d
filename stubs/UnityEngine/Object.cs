// Stand-in of the Unity engine (UnityEngine): objects, the GameObject/Transform hierarchy and components. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool unisten;
		string ime = "";
		public virtual string name { get { return ime; } set { ime = value; } }
		public HideFlags hideFlags { get; set; }

		/// <summary>
		/// The ID is the runtime's identity hash code, which need not differ between two live
		/// objects. Unity gives every object a unique instance ID.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		internal virtual object Kopija() { return MemberwiseClone(); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool Nema(Object o) { return ReferenceEquals(o, null) || o.unisten; }
		public static bool operator ==(Object a, Object b) { bool na = Nema(a), nb = Nema(b); if (na || nb) return na && nb; return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Nema(o); }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (!Nema(o)) Engine.ZakaziUnistenje(o, t); }
		public static void DestroyImmediate(Object o) { if (!Nema(o)) Engine.Unisti(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			// Unity applies DontDestroyOnLoad only to root objects and warns when given a child.
			// This stub marks the child's root instead.
			if (go != null) go.transform.root.gameObject.trajan = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type t)
		{
			if (t == typeof(GameObject)) return Engine.SviObjekti().Where(g => g.activeInHierarchy).ToArray();
			return Engine.SviObjekti().Where(g => g.activeInHierarchy).SelectMany(g => g.komponente).Where(c => t.IsInstanceOfType(c)).ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, position, rotation, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			Object kopija = Instantiate(original, parent);
			Transform t = (kopija as GameObject)?.transform ?? (kopija as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return kopija;
		}
		public static Object Instantiate(Object original) { return Instantiate(original, (Transform)null); }
		public static Object Instantiate(Object original, Transform parent)
		{
			GameObject izvor = original as GameObject ?? (original as Component)?.gameObject;
			if (izvor == null) return (Object)original.Kopija();
			GameObject kopija = Engine.Kopiraj(izvor, parent);
			if (original is GameObject) return kopija;
			int i = izvor.komponente.IndexOf((Component)original);
			return kopija.komponente[i];
		}
	}

	/// <summary>
	/// Only None and HideAndDontSave are declared, and the hideFlags property is stored without any
	/// effect. Unity's HideFlags has more members, and they change how objects are saved and shown.
	/// </summary>
	public enum HideFlags { None = 0, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public class GameObject : Object
	{
		internal readonly List<Component> komponente = new List<Component>();
		internal bool aktivan = true, trajan;
		internal int scena;
		internal bool izScene = Engine.uSceni;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string ime, params Type[] tipovi)
		{
			name = ime;
			scena = Engine.TekucaScena;
			komponente.Add(new Transform());
			komponente[0].go = this;
			Engine.Dodaj(this);
			foreach (Type t in tipovi) AddComponent(t);
		}

		public Transform transform { get { return (Transform)komponente[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return aktivan; } }
		public bool activeInHierarchy { get { return aktivan && !unisten && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool isStatic { get; set; }

		public void SetActive(bool vrednost)
		{
			if (aktivan == vrednost) return;
			bool bio = activeInHierarchy;
			aktivan = vrednost;
			if (bio != activeInHierarchy) Engine.PromenjenaAktivnost(this, !bio);
		}
		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type t)
		{
			foreach (Component c in komponente) if (t.IsInstanceOfType(c)) return c;
			// When no component matches, this stub adds one. That happens for an engine class, or
			// a project class listed in Engine.SvudaPrisutni; an abstract Collider or Renderer
			// becomes a concrete one. Unity returns null for a missing component.
			return Engine.PrazanDeo(this, t);
		}
		public Component GetComponent(string ime) { return komponente.FirstOrDefault(c => c.GetType().Name == ime); }
		public T[] GetComponents<T>() { return komponente.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.Potomci(includeInactive).SelectMany(t => t.gameObject.komponente.OfType<T>()).ToArray(); }
		public T GetComponentInParent<T>() { for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.komponente.OfType<T>().FirstOrDefault(); if (c != null) return c; } return default(T); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.go = this;
			komponente.Add(c);
			Engine.Dodata(c);
			return c;
		}

		public void SendMessage(string metod) { SendMessage(metod, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string metod, object vrednost) { SendMessage(metod, vrednost, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string metod, SendMessageOptions opcije) { SendMessage(metod, null, opcije); }
		public void SendMessage(string metod, object vrednost, SendMessageOptions opcije)
		{
			bool primljeno = activeInHierarchy && Engine.Posalji(this, metod, vrednost);
			if (!primljeno && opcije == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + metod + " has no receiver!");
		}
		public void BroadcastMessage(string metod) { BroadcastMessage(metod, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string metod, object vrednost) { BroadcastMessage(metod, vrednost, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string metod, SendMessageOptions opcije) { BroadcastMessage(metod, null, opcije); }
		public void BroadcastMessage(string metod, object vrednost, SendMessageOptions opcije)
		{
			bool primljeno = false;
			foreach (Transform t in transform.Potomci(false).ToList()) primljeno |= Engine.Posalji(t.gameObject, metod, vrednost);
			if (!primljeno && opcije == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + metod + " has no receiver!");
		}
		public void SendMessageUpwards(string metod, object vrednost = null, SendMessageOptions opcije = SendMessageOptions.RequireReceiver)
		{
			bool primljeno = false;
			for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.activeInHierarchy) primljeno |= Engine.Posalji(t.gameObject, metod, vrednost);
			if (!primljeno && opcije == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + metod + " has no receiver!");
		}

		public static GameObject Find(string ime)
		{
			if (ime.Contains("/"))
			{
				string[] delovi = ime.Trim('/').Split('/');
				foreach (GameObject g in Engine.SviObjekti())
					if (g.transform.parent == null && g.name == delovi[0] && g.activeInHierarchy)
					{
						Transform t = g.transform;
						for (int i = 1; i < delovi.Length && t != null; i++) t = t.NadjiDete(delovi[i]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			return Engine.SviObjekti().FirstOrDefault(g => g.name == ime && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string t) { return Engine.SviObjekti().FirstOrDefault(g => g.tag == t && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string t) { return FindWithTag(t); }
		public static GameObject[] FindGameObjectsWithTag(string t) { return Engine.SviObjekti().Where(g => g.tag == t && g.activeInHierarchy).ToArray(); }
		/// <summary>
		/// Every primitive gets a MeshRenderer and a BoxCollider and no MeshFilter. Unity adds a
		/// MeshFilter and a collider matching the shape, such as a SphereCollider for a sphere or a
		/// MeshCollider for a plane.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType tip) { GameObject g = new GameObject(tip.ToString()); g.AddComponent<MeshRenderer>(); g.AddComponent<BoxCollider>(); return g; }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public Component GetComponent(string ime) { return go.GetComponent(ime); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public void SendMessage(string metod) { go.SendMessage(metod); }
		public void SendMessage(string metod, object vrednost) { go.SendMessage(metod, vrednost); }
		public void SendMessage(string metod, SendMessageOptions opcije) { go.SendMessage(metod, opcije); }
		public void SendMessage(string metod, object vrednost, SendMessageOptions opcije) { go.SendMessage(metod, vrednost, opcije); }
		public void BroadcastMessage(string metod) { go.BroadcastMessage(metod); }
		public void BroadcastMessage(string metod, object vrednost) { go.BroadcastMessage(metod, vrednost); }
		public void BroadcastMessage(string metod, SendMessageOptions opcije) { go.BroadcastMessage(metod, opcije); }
		public void BroadcastMessage(string metod, object vrednost, SendMessageOptions opcije) { go.BroadcastMessage(metod, vrednost, opcije); }
		public void SendMessageUpwards(string metod, object vrednost = null, SendMessageOptions opcije = SendMessageOptions.RequireReceiver) { go.SendMessageUpwards(metod, vrednost, opcije); }
	}

	public class Behaviour : Component
	{
		bool ukljucen = true;
		public bool enabled
		{
			get { return ukljucen; }
			set
			{
				if (ukljucen == value) return;
				ukljucen = value;
				if (go != null && go.activeInHierarchy) Engine.PromenjenoUkljucenje(this, value);
			}
		}
		public bool isActiveAndEnabled { get { return ukljucen && go != null && go.activeInHierarchy; } }
	}

	public class Transform : Component, IEnumerable
	{
		Transform roditelj;
		internal readonly List<Transform> deca = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return roditelj; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 poz = position; Quaternion rot = rotation;
			bool bio = go.activeInHierarchy;
			if (!ReferenceEquals(roditelj, null)) roditelj.deca.Remove(this);
			roditelj = p;
			if (!ReferenceEquals(p, null)) { p.deca.Add(this); go.scena = p.go.scena; go.trajan = false; }
			if (worldPositionStays) { position = poz; rotation = rot; }
			if (bio != go.activeInHierarchy) Engine.PromenjenaAktivnost(go, !bio);
		}
		public Transform root { get { Transform t = this; while (t.roditelj != null) t = t.roditelj; return t; } }
		public int childCount { get { return deca.Count; } }
		/// <summary>
		/// An index past the last child creates empty children named Child0, Child1 and so on until
		/// that index exists. Unity throws for an out-of-range child index.
		/// </summary>
		public Transform GetChild(int i)
		{
			while (deca.Count <= i) Engine.PrazanObjekat("Child" + deca.Count, this);
			return deca[i];
		}
		public int GetSiblingIndex() { return roditelj == null ? 0 : roditelj.deca.IndexOf(this); }
		public void SetSiblingIndex(int i) { if (roditelj != null) { roditelj.deca.Remove(this); roditelj.deca.Insert(Math.Min(i, roditelj.deca.Count), this); } }
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		internal Transform NadjiDete(string ime) { return deca.FirstOrDefault(d => d.name == ime); }
		/// <summary>
		/// Each missing step of the path is created as an empty child, so the result is never null.
		/// Unity returns null when no child matches the path.
		/// </summary>
		public Transform Find(string putanja)
		{
			Transform t = this;
			foreach (string deo in putanja.Split('/'))
				t = t.NadjiDete(deo) ?? Engine.PrazanObjekat(deo, t).transform;
			return t;
		}
		[Obsolete] public Transform FindChild(string putanja) { return Find(putanja); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.roditelj) if (t == p) return true; return false; }
		public void DetachChildren() { foreach (Transform d in deca.ToList()) d.SetParent(null); }
		public IEnumerator GetEnumerator() { return deca.ToList().GetEnumerator(); }
		internal IEnumerable<Transform> Potomci(bool i_neaktivne)
		{
			if (!i_neaktivne && !go.activeInHierarchy) yield break;
			yield return this;
			foreach (Transform d in deca.ToList()) foreach (Transform p in d.Potomci(i_neaktivne)) yield return p;
		}

		public Matrix4x4 localToWorldMatrix { get { Matrix4x4 m = Matrix4x4.TRS(localPosition, localRotation, localScale); return roditelj == null ? m : roditelj.localToWorldMatrix * m; } }
		public Vector3 position
		{
			get { return roditelj == null ? localPosition : roditelj.TransformPoint(localPosition); }
			set { localPosition = roditelj == null ? value : roditelj.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return roditelj == null ? localRotation : roditelj.rotation * localRotation; }
			set { localRotation = roditelj == null ? value : Quaternion.Inverse(roditelj.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { Vector3 s = localScale; for (Transform t = roditelj; t != null; t = t.roditelj) s = Vector3.Scale(s, t.localScale); return s; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p) { return localToWorldMatrix.inverse.MultiplyPoint3x4(p); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate(Vector3 d) { Translate(d, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space s) { Translate(new Vector3(x, y, z), s); }
		public void Translate(Vector3 d, Space s) { position += s == Space.World ? d : TransformDirection(d); }
		public void Translate(Vector3 d, Transform relativeTo) { position += relativeTo == null ? d : relativeTo.TransformDirection(d); }
		public void Rotate(Vector3 e) { Rotate(e, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space s) { Rotate(new Vector3(x, y, z), s); }
		public void Rotate(Vector3 e, Space s) { if (s == Space.Self) localRotation = localRotation * Quaternion.Euler(e); else rotation = Quaternion.Euler(e) * rotation; }
		public void Rotate(Vector3 osa, float ugao) { Rotate(osa, ugao, Space.Self); }
		public void Rotate(Vector3 osa, float ugao, Space s) { Quaternion q = Quaternion.AngleAxis(ugao, osa); if (s == Space.Self) localRotation = localRotation * q; else rotation = q * rotation; }
		public void RotateAround(Vector3 tacka, Vector3 osa, float ugao) { Quaternion q = Quaternion.AngleAxis(ugao, osa); position = tacka + q * (position - tacka); rotation = q * rotation; }
		public void LookAt(Transform cilj) { LookAt(cilj.position); }
		public void LookAt(Vector3 cilj) { Vector3 d = cilj - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d); }
	}

	public enum Space { World, Self }
}
