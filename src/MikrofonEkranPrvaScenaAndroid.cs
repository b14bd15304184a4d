/*
 * First-scene microphone prompt driven by button names. On press, RaycastFunct returns the hit
 * object's name and AnimacijaDugmeta sets that object's Animator bool dugmePritisnuto. On release
 * it raycasts again, clears the bool, and when the same object named Dugme_OK or Quit is hit, it
 * starts UcitajScenu. That coroutine requests microphone permission, waits 0.6 seconds in two
 * steps, asks the ZaIntroTest object to load the scene, and then disables this object.
 */
using UnityEngine;
using System.Collections;

public class MikrofonEkranPrvaScenaAndroid : MonoBehaviour {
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
				// This local shadows the field, so the release still clears the animation on the
				// object whose name the press stored in the field.
				string pom=RaycastFunct(Input.mousePosition);
				
				if(rez==pom){
					if(pom=="Dugme_OK" || pom=="Quit"){
						// The coroutine is started by its name string, so renaming UcitajScenu
						// breaks this call without a compile error.
						StartCoroutine("UcitajScenu");                //Call microphone and Load scene					
					}
				}
				AnimacijaDugmeta(rez,1); //On je 0 off je 1
			}
			
		}
		
	}

	private IEnumerator UcitajScenu(){

		Komunikacija.Sistem.PozoviPermisijuMicrophone();
		yield return new WaitForSeconds(0.1f);

		yield return new WaitForSeconds(0.5f);

		PokreniScenu();
		
		// Deactivating the object stops its coroutines, so this step has to come after
		// PokreniScenu.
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

		
		// A miss within 100 units returns an empty string, which Update treats as no button.
		if (Physics.Raycast(ray, out hit, 100))
		{
			Debug.Log("***************** MEPSA RaycastFunct hit.transform.name : "+hit.transform.name+"***************");

			return hit.transform.name;
		}

		return string.Empty;
	}
}
