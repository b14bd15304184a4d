// Stand-in of the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Audio, UnityEngine.EventSystems): the engine's components.
// They keep their state (clip played, parameters, text, colour, sprite) and draw or sound nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta, anchoredPosition, anchorMin, anchorMax, pivot = new Vector2(0.5f, 0.5f);
		/// <summary>
		/// Size comes from sizeDelta alone, which matches Unity only when anchorMin equals
		/// anchorMax.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}

	public class Renderer : Component
	{
		Material materijal;
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		/// <summary>
		/// In Unity this means seen by some camera; here it only means enabled and active.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material sharedMaterial { get { return materijal = materijal ?? new Material(); } set { materijal = value; } }
		/// <summary>
		/// Returns sharedMaterial itself. Unity hands this renderer its own copy on first read, so
		/// here edits through material also change sharedMaterial.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { materijal = value; } }
		public Material[] materials { get { return new[] { sharedMaterial }; } set { materijal = value.FirstOrDefault(); } }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}
	public class MeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public float characterSize = 1f, lineSpacing = 1f;
		public Color color = Color.white;
		public TextAnchor anchor;
		public TextAlignment alignment;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
	}
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true, isKinematic;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public class AnimationState
	{
		public string name;
		public float time, speed = 1f, weight = 1f, length, normalizedTime;
		public bool enabled;
		public WrapMode wrapMode;
	}
	/// <summary>Legacy animation: its clips hold no frames here, so a clip that is played ends at once; what was played is kept.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		/// <summary>Every clip played on it, in order.</summary>
		public readonly List<string> Pustene = new List<string>();
		internal override object Kopija() { Animation a = (Animation)MemberwiseClone(); Pustene.Clear(); return a; }
		public AnimationState this[string ime] { get { if (!stanja.TryGetValue(ime, out AnimationState s)) stanja[ime] = s = new AnimationState { name = ime }; return s; } }
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		public bool Play(string ime) { this[ime].time = 0; Pustene.Add(ime); return true; }
		public bool Play(string ime, PlayMode m) { return Play(ime); }
		public bool Play(PlayMode m) { return Play(); }
		public void CrossFade(string ime) { Play(ime); }
		public void CrossFade(string ime, float t) { Play(ime); }
		public AnimationState PlayQueued(string ime) { Play(ime); return this[ime]; }
		public void Stop() { }
		public void Stop(string ime) { }
		public void Rewind(string ime) { this[ime].time = 0; }
		public void Sample() { }
		public bool isPlaying { get { return false; } }
		public bool IsPlaying(string ime) { return false; }
		public int GetClipCount() { return stanja.Count; }
		public IEnumerator GetEnumerator() { return stanja.Values.ToList().GetEnumerator(); }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime, length;
		public bool IsName(string ime) { return false; }
	}
	public class Animator : Behaviour
	{
		Dictionary<string, object> parametri = new Dictionary<string, object>();
		public float speed = 1f;
		public bool applyRootMotion;
		internal override object Kopija() { Animator a = (Animator)MemberwiseClone(); a.parametri = new Dictionary<string, object>(parametri); return a; }
		public void SetInteger(string ime, int v) { parametri[ime] = v; }
		public int GetInteger(string ime) { return parametri.TryGetValue(ime, out object v) && v is int i ? i : 0; }
		public void SetBool(string ime, bool v) { parametri[ime] = v; }
		public bool GetBool(string ime) { return parametri.TryGetValue(ime, out object v) && v is bool b && b; }
		public void SetFloat(string ime, float v) { parametri[ime] = v; }
		public float GetFloat(string ime) { return parametri.TryGetValue(ime, out object v) && v is float f ? f : 0f; }
		public void SetTrigger(string ime) { parametri[ime] = true; }
		public void ResetTrigger(string ime) { parametri.Remove(ime); }
		public void Play(string stanje) { Play(stanje, -1, 0f); }
		public void Play(string stanje, int sloj, float vreme = 0f) { parametri["@stanje"] = stanje; }
		public void Rebind() { }
		/// <summary>
		/// State info is always empty and IsName always false, whatever Play set. Unity reports the
		/// current state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int sloj) { return new AnimatorStateInfo(); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		float pocetak = -1f;
		/// <summary>How many times it was started (Play, PlayOneShot).</summary>
		public int BrojPustanja;
		public bool isPlaying { get { return pocetak >= 0 && (loop || clip == null || Time.realtimeSinceStartup - pocetak < clip.length); } }
		public void Play() { pocetak = Time.realtimeSinceStartup; BrojPustanja++; }
		public void Play(ulong kasnjenje) { Play(); }
		/// <summary>
		/// PlayDelayed and Play(ulong) start at once, ignoring the delay. UnPause restarts the
		/// timing from zero rather than resuming as Unity does.
		/// </summary>
		public void PlayDelayed(float t) { Play(); }
		public void PlayOneShot(AudioClip c) { BrojPustanja++; }
		public void PlayOneShot(AudioClip c, float jacina) { BrojPustanja++; }
		public void Stop() { pocetak = -1f; }
		public void Pause() { pocetak = -1f; }
		public void UnPause() { Play(); }
	}
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
		/// <summary>Nothing sounds here, so the spectrum is silent.</summary>
		public static void GetSpectrumData(float[] uzorci, int kanal, FFTWindow prozor) { Array.Clear(uzorci, 0, uzorci.Length); }
	}
	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startSize = 1f, startSpeed = 1f, startLifetime = 1f;
		bool pusten;
		public bool isPlaying { get { return pusten; } }
		public bool isStopped { get { return !pusten; } }
		public void Play() { pusten = true; }
		public void Play(bool deca) { pusten = true; }
		public void Stop() { pusten = false; }
		public void Stop(bool deca) { pusten = false; }
		/// <summary>
		/// Pause counts as stopped here. In Unity a paused system is neither playing nor stopped.
		/// </summary>
		public void Pause() { pusten = false; }
		public void Clear() { }
		public void Emit(int n) { }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object { }
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> vrednosti = new Dictionary<string, float>();
		public bool SetFloat(string ime, float v) { vrednosti[ime] = v; return true; }
		public bool GetFloat(string ime, out float v) { return vrednosti.TryGetValue(ime, out v); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; public Font font; public int fontSize = 14; }
	public class Image : Graphic { public Sprite sprite; public float fillAmount = 1f; public bool preserveAspect; }
	public class RawImage : Graphic { public Texture texture; }
	public class Button : Behaviour { public bool interactable = true; }
	public class InputField : Behaviour
	{
		public string text = "";
		public bool isFocused { get; internal set; }
		public Text textComponent;
		public Graphic placeholder;
		public void ActivateInputField() { isFocused = true; }
		public void DeactivateInputField() { isFocused = false; }
		public void Select() { isFocused = true; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		/// <summary>
		/// Finds any EventSystem rather than the current one, and IsPointerOverGameObject is always
		/// false.
		/// </summary>
		public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>(); } }
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject g) { currentSelectedGameObject = g; }
		public bool IsPointerOverGameObject() { return false; }
	}
}
