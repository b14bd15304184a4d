using UnityEngine;
using System.Collections;

/// <summary>
/// Same press and release flow as the first microphone prompt, but the two buttons lead to
/// different paths. Dugme_OK starts UcitajScenu, which opens the microphone settings, waits 0.6
/// seconds, loads the scene through ZaIntroTest and disables this object. Quit starts
/// UcitajScenuBezPoziva, which skips the settings call, waits only 0.1 seconds and then loads the
/// scene the same way. Both paths act only when the press and the release hit the same named
/// object.
/// </summary>
public class MikrofonEkranPrvaScenaAndroid2 : MonoBehaviour {
	public Camera hudCamera;
	public AudioSource dugme;
	string rez = string.Empty;
	string pom = string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct(Input.mousePosition);

			if(rez!=string.Empty){

				AnimacijaDugmeta(rez,0);
			}
			
		}else if (Input.GetMouseButtonUp (0)) {

			if(rez!=string.Empty){
				// This local hides the field pom, so AnimacijaDugmeta below still resets the
				// button that was stored when it was pressed.
				string pom=RaycastFunct(Input.mousePosition);

				if(rez==pom){
					if(pom=="Dugme_OK"){
						StartCoroutine("UcitajScenu");                //Call settings microphone and Load scene					
					}else if(pom=="Quit"){
						// Started by its name string, so renaming the coroutine breaks this call
						// without a compile error.
						StartCoroutine("UcitajScenuBezPoziva");       ////Call NOT settings microphone and Load scene
					}
				}
				AnimacijaDugmeta(rez,1); //On je 0 off je 1
			}
			
		}
		
	}

	private IEnumerator UcitajScenuBezPoziva(){
		
		// Waits one short step before loading, so the button's release runs its animation first.
		yield return new WaitForSeconds(0.1f);
		PokreniScenu();
		
		this.gameObject.SetActive(false);
		
	}

	private IEnumerator UcitajScenu(){

		Komunikacija.Sistem.GoToSettingsMicrophone();
		yield return new WaitForSeconds(0.1f);
		
		yield return new WaitForSeconds(0.5f);
		PokreniScenu();
		
		// Deactivating the object stops its coroutines, so this is the last step.
		this.gameObject.SetActive(false);
		
	}
	
	private void PokreniScenu()
	{
		if(GameObject.Find("ZaIntroTest")!=null){
			GameObject.Find("ZaIntroTest").GetComponent<ZaIntroTest>().UcitajScenu();
		}
	}
	
	private void AnimacijaDugmeta(string arg,int on){
		
		if(on==0){
			
			pom=arg;
			
			// GameObject.Find returns only active objects, so a button that was hidden between
			// press and release keeps its Animator state.
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				
			}
			
		}else{
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				
			}
		}        
	}
	
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;        
		Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		
		if (Physics.Raycast(ray, out hit, 100))
		{

			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
