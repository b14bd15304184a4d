/*
 * Runs a name and email subscribe screen. OnEnable clears the form and resets its layout. Each
 * frame, Update handles Escape, HUD-camera button clicks, hiding error markers and raising or
 * lowering the form while a field has focus. Pressing Send validates both fields; when both pass,
 * SubscribujWWW posts them. Success saves the "subscribeovao" flag, calls Sistem.Dodaj_ with 200
 * and closes the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using static Komunikacija;

public class EmailSubscription : MonoBehaviour {

	public InputField nameField;
	public InputField emailField;
	public GameObject errorName;
	public GameObject errorEmail;

	public Camera HudCamera;
	/// <summary>
	/// Name of the object under the pointer at press time. A click fires only if the release hits
	/// the same name. Update's focus check also reads it, so pressing Send or the close button does
	/// not drop the form back down.
	/// </summary>
	private string rez2dKamera;

	public Transform Top_interfejs;

	private UnityEngine.EventSystems.EventSystem system;

	string name = string.Empty;
	string email = string.Empty;

	string pom = string.Empty;

	Vector3 startPanelPos;
	TouchScreenKeyboard keyboard;

	/// <summary>
	/// Lets an end-edit handler move focus to the other field only once. Without it, ending edit in
	/// one field would keep passing focus back and forth. PodesiNaPocetku and sacekajMalo reset it.
	/// </summary>
	bool prebacio = false;

	public Transform panel;

	public GameObject introTekst;
	public Transform forma;
	/// <summary>
	/// True while the form sits in its raised position for typing.
	/// </summary>
	bool podesiPozicijuForme = false;

	public GameObject loader;

	/// <summary>
	/// These flags and lengths record a failed check. The stored length is the field length at
	/// failure, and the error marker hides as soon as the length changes.
	/// </summary>
	bool proveriErrorIme = false;
	bool proveriErrorEmail = false;

	int duzinaName = 0;
	int duzinaEmail = 0;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		nameField.placeholder.GetComponent<Text>().text = Spisak_Tekstova.subscribeN1;
		emailField.placeholder.GetComponent<Text>().text = Spisak_Tekstova.subscribeN2;

		loader.SetActive(false);
		nameField.enabled = true;
		emailField.enabled = true;
	
		name = string.Empty;
		email = string.Empty;

		errorName.SetActive(false);
		duzinaName = 0;
		errorEmail.SetActive(false);
		duzinaEmail = 0;

		// Started by name; StopCoroutine(string) only stops coroutines started with a string.
		StartCoroutine("PodesiNaPocetku");
		Sistem.LogujDogadjaj ("Subscribe: Ekran Otvoren");
	}

	IEnumerator PodesiNaPocetku()
	{
		// The short wait lets the layout settle before the form and panel return to their resting
		// positions.
		yield return new WaitForSeconds(0.05f);
		forma.localPosition = new Vector3(0f,-1.58f,0f);
		panel.localPosition = new Vector3 (0f, 0f, 0f);
		introTekst.SetActive(true);
		prebacio = false;
	}

	void OnDisable()
	{
		loader.SetActive(false);
		nameField.enabled = true;
		emailField.enabled = true;

		prebacio = false;

		StopCoroutine("sacekajMalo");
		if (keyboard != null) {
			if (keyboard.active) {
				// UgasiTastaturu uses keyboard without checking it, so the null and active checks
				// stay here.
				UgasiTastaturu ();
			}
		}
	}

	public void UgasiTastaturu()
	{
		keyboard.active = false;
	}

	public void EndEditName()
	{
		if (!prebacio) {
			emailField.Select ();
			emailField.ActivateInputField ();
			prebacio = true;
		}
	}

	public void EndEditEmail()
	{
		if (!prebacio) {
			nameField.Select ();
			nameField.ActivateInputField ();
			prebacio = true;
		}
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Escape closes the screen unless a native interstitial is showing.
			if (!Podesavanja.NativeInterstitialOn) {
				Sistem.SkloniChartboost ();
				Top_interfejs.SendMessage ("Aktiviraj_Full_Screen", 5);
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}else if (Input.GetMouseButtonUp(0))
		{
			string rez2dForUp = RaycastFunct2DCamera(Input.mousePosition);
			// Pressing Send, dragging off and releasing elsewhere sends nothing. Pressing and
			// releasing over empty space passes an empty name, which matches no branch.
			if(rez2dKamera == rez2dForUp){
				KlikNa2DObjekat(rez2dForUp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}


		if (nameField.text.Length == 0) {
			nameField.placeholder.enabled = true;
		} else {
			// Error markers hide only after a failed check has armed them and the user has then
			// edited the field.
			if ((nameField.text.Length != duzinaName) && proveriErrorIme) {
				nameField.placeholder.enabled = false;
				proveriErrorIme = false;
				errorName.SetActive(false);
				duzinaName = 0;
			}
		}

		if (emailField.text.Length == 0) {
			emailField.placeholder.enabled = true;
		} else {
			if (emailField.text.Length != duzinaEmail && proveriErrorEmail) {
				emailField.placeholder.enabled = false;
				proveriErrorEmail = false;
				errorEmail.SetActive(false);
				duzinaEmail = 0;
			}
		}

		if(nameField.isFocused || emailField.isFocused){
			if (!podesiPozicijuForme) {
				podesiPozicijuForme = true;
				introTekst.SetActive(false);
				forma.localPosition = new Vector3(0f,2.9f,0f);
				panel.localPosition = new Vector3 (panel.localPosition.x, 215, panel.localPosition.z);

				Debug.Log(panel.position);

				StopCoroutine("sacekajMalo");
			}

		}else{

			// Once neither field has focus, the form lowers after a 0.5 second delay. If the last
			// press was on Send or the close button, it stays raised until a later press
			// elsewhere.
			if ((rez2dKamera != "SendDugme") && (rez2dKamera != "xDugmeSubscribe") && !nameField.isFocused && !emailField.isFocused && podesiPozicijuForme) {

				Debug.Log ("Nije u fokusu name polje " + nameField.text.Length);
				Debug.Log ("Nije u fokusu email polje " + emailField.text.Length);

				if (nameField.text.Length == 0) {
					nameField.placeholder.enabled = true;
				}
				if (emailField.text.Length == 0) {
					emailField.placeholder.enabled = true;
				}

				StartCoroutine ("sacekajMalo");
				podesiPozicijuForme = false;
			}
		}
	}

	IEnumerator sacekajMalo()
	{
		yield return new WaitForSeconds(0.5f);
		forma.localPosition = new Vector3(0f,-1.58f,0f);
		panel.localPosition = new Vector3 (0f, 0f, 0f);

		introTekst.SetActive(true);
		prebacio = false;
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugmeSubscribe")
		{
			Zvuci.mZvuci.Pusti_Zvuk_8_ ();
			Top_interfejs.SendMessage ("Aktiviraj_Full_Screen", 5);
		}else if(imeObjekta == "NameDugme")
		{
		}else if(imeObjekta == "EmailDugme")
		{
		}else if(imeObjekta == "SendDugme")
		{
			bool ok1 = false;
			bool ok2 = false;

			name = nameField.text.ToString();
			email = emailField.text.ToString();

			// A name fails only when it is empty or all digits. For example, "123" fails and
			// "abc1" passes.
			if (!IsAllNumbers (name)) {
				Debug.Log ("************* Dobro je IME *********");
				ok1 = true;
				errorName.SetActive(false);
			} else {
				Debug.Log ("************* NIJE Dobro IME *********");
				proveriErrorIme = true;
				duzinaName = nameField.text.Length;
				ok1 = false;
				errorName.SetActive(true);
			}
				
			// An email must pass both the regex check and the token check.
			if (IsValidEmail (email) && VerifyEmailAddress(email)) {
				ok2 = true;
				errorEmail.SetActive(false);
				Debug.Log ("************* Dobar je Email *********");
			} else {
				proveriErrorEmail = true;
				duzinaEmail = emailField.text.Length;
				ok2 = false;
				errorEmail.SetActive(true);
				Debug.Log ("************* NIJE DOBAR Email *********");
			}

			// Fields lock and the loader shows until the request ends. Error tracking is cleared
			// so Update does not toggle markers in the meantime.
			if (ok2 && ok1) {
				errorName.SetActive(false);
				errorEmail.SetActive(false);
				loader.SetActive (true);
				nameField.enabled = false;
				emailField.enabled = false;

				duzinaName = 0;
				duzinaEmail = 0;
				proveriErrorIme = false;
				proveriErrorEmail = false;

				StartCoroutine (SubscribujWWW ());
			}
		}
	}

	/// <summary>
	/// Posts name, email, saved language (default "Engleski") and game as form fields. A failed
	/// request only unlocks the form. A successful one also stops any pending lowering of the form.
	/// </summary>
	IEnumerator SubscribujWWW()
	{
		WWWForm form = new WWWForm ();

		form.headers ["Method"] = "POST";
		form.headers ["Accept"] = "applicaton/json";

		string jezik = PlayerPrefs.GetString ("setovan_jezik", "Engleski");

		form.AddField ("name", name);
		form.AddField ("email", email);
		form.AddField ("language", jezik);
		form.AddField ("game", "My Gu 2D Pet");

		Dictionary<string, string> headers = form.headers;

		WWW www = new WWW ("https://sheetsu.com/apis/YOUR_API_ID", form.data, headers);

		yield return www;

		if (www.error != null) {
			Sistem.LogujDogadjaj ("Subscribe: Subscribe Greska");
			Debug.Log ("NIJE Uspeno Subscribovao");
			loader.SetActive (false);
			nameField.enabled = true;
			emailField.enabled = true;
		} else {
			
			StopCoroutine ("sacekajMalo");
			prebacio = true;

			Debug.Log (" Uspeno Subscribovao");
			Sistem.LogujDogadjaj ("Subscribe: Subscribe Uspesan");
			PlayerPrefs.SetInt ("subscribeovao", 1);
			Top_interfejs.SendMessage ("Aktiviraj_Full_Screen", 5);
			Sistem.Dodaj_ (200);
		}
	}

	bool IsNumber(string str)
	{
		if (string.IsNullOrEmpty(str))
			return false;

		for (int i = 0; i < str.Length; i++)
		{
			if (Char.IsNumber(str[i]))
				return true;
		}
		return false;
	}

	bool IsAllNumbers(string str)
	{
		int num = 0;

		// Empty or null counts as all numbers, so an empty name is rejected by the Send check.
		if (string.IsNullOrEmpty(str)) {
			Debug.Log ("Nul");
			return true;
		}

		for (int i = 0; i < str.Length; i++)
		{
			if (Char.IsNumber(str[i]))
				num++;
		}

		if (num == str.Length) {
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// DomainMapper sets this flag inside Regex.Replace, and IsValidEmail reads it right after.
	/// </summary>
	private bool invalid = false;
	public bool IsValidEmail(String strIn)
	{
		invalid = false;
		if (String.IsNullOrEmpty(strIn))
			return false;

		// Converts everything after the first '@' to ASCII through IdnMapping. An
		// ArgumentException there marks the address invalid.
		strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper,
			RegexOptions.None);
		if (invalid)
			return false;

		// The local part is either quoted, or starts and ends with a letter or digit and has no
		// two dots in a row. The domain is either a bracketed dotted IPv4 literal or dotted labels
		// ending in 2 to 17 letters or digits.
		string patternStrict = @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
			@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";

		return Regex.IsMatch(strIn, patternStrict, RegexOptions.IgnoreCase);
	}

	private string DomainMapper(Match match)
	{
		var idn = new System.Globalization.IdnMapping();

		string domainName = match.Groups[2].Value;
		try {
			domainName = idn.GetAscii(domainName);
		}
		catch (ArgumentException) {
			invalid = true;
		}
		return match.Groups[1].Value + domainName;
	}

	bool VerifyEmailAddress(string address)
	{
		string[] tokens = address.Split (new char[] { '@' });
		if (tokens [0].Length < 1 || IsAllNumbers(tokens[0]))
			return false;
		if (tokens.Length == 2) {
			string[] second = tokens [1].Split (new char[] { '.' });
			if (second.Length >= 2) {
				if(second[second.Length-1].Length == 0) 
					return false;
				if(second[0].Length < 1) 
					return false;
				if(second[1].Length < 1) 
					return false;
				if(IsAllNumbers(second[1]))
					return false;
				return true;
			}
			return false;
		}
		return false;
	}

	void OnApplicationPause(bool arg)
	{
		// On resume, the loader hides and the fields unlock again, even if a request was still
		// pending.
		if (!arg) {
			loader.SetActive (false);
			nameField.enabled = true;
			emailField.enabled = true;
		}
	}

	void AnimacijaDugmeta (string arg, int on)
	{
		// On press, stores the pressed object's name in pom; the release branch does nothing.
		if (on == 0) {
			pom = arg;
		} else {
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit within 100 units of the HUD camera ray, or an
	/// empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay  (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 100f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
