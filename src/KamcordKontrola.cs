/*
 * Keeps a recording on/off state in a static flag and mirrors it onto the icon animator's "snima"
 * bool. The button toggles between starting and stopping. Stopping also calls ZabraniChathead and
 * logs a clip title: a random one when the saved language is "Engleski", otherwise the localized
 * game name.
 */
using UnityEngine;
public class KamcordKontrola : MonoBehaviour {
	
	public  Animator recordIco;
	public GameObject recordDugme;
	
	/// <summary>
	/// Because the flag is static, it outlives this component, so Start and UpaliloSeDugme re-read
	/// it to restore the icon.
	/// </summary>
	public static bool snimaSe = false;
	
	string[] NaziviKlipova = { "My GU - cutest virtual pet ever!", "My GU - awesome virtual pet game!", "I LOVE this cute pet! Gu has got some awesome moves!", "Playing with Gu is awesome!", "My Gu - a virtual pet for the whole family!", "Download My Gu" };
	
	void Awake () {
		recordDugme.SetActive(false);
	}
	
	void Start () {
		PodesiKamcord();
		
		if (snimaSe)
		{
			recordIco.SetBool("snima",true);
		}
		else
		{
			recordIco.SetBool("snima",false);
		}
	}	
	
	public void UpaliloSeDugme() {
	if (snimaSe)
	{
			recordIco.SetBool("snima",true);
	}
	else
	{
			recordIco.SetBool("snima",false);
	}
	}
	
	
	public void SnimanjeDugme() {
	if (snimaSe)
	{
		ZaustaviSnimanje();
	}
	else
	{
		PokreniSnimanje();
	}
	}
	
	
	public void PokreniSnimanje () {
		snimaSe = true;
		recordIco.SetBool("snima",true);
	}
	
	public void ZaustaviSnimanje ()
	{
		Komunikacija.Sistem.ZabraniChathead();
		snimaSe = false;
		recordIco.SetBool("snima",false);
		
		
		if (PlayerPrefs.GetString("setovan_jezik")=="Engleski"){
			// The integer overload of Random.Range excludes the upper bound, so the index stays
			// between 0 and 5.
			string nazivKlipa=NaziviKlipova[Random.Range(0,NaziviKlipova.Length)];
			
			Debug.Log("Metadata koja se setuje za Engleski je : "+nazivKlipa);
		}
		else{
			Debug.Log("Metadata koja se setuje za ostale jezike je : "+Spisak_Tekstova.lokalizovano_ime_igrice);
		}

		
		Debug.Log("showing everyplay");
	}
	
	void PodesiKamcord()
	{

	}
	
	public void PrikaziVideoKlipove () {
	}
}
