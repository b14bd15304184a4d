/*
 * A three-button confirmation dialog for overwriting a saved game, driven by physics raycasts from
 * the main camera instead of UI events. Enabling it hides a configured set of other dialogs. A
 * button acts only when the mouse press and the release both hit that same button's collider. Yes
 * sends "OverWriteThisGame" to the save-game screen object. Quit, Yes and No each play a sound and
 * deactivate this dialog.
 */
using UnityEngine;

public class OverwriteSavedGameDijalog: MonoBehaviour
{
    public Transform Dugme_Quit;
    public Transform Dugme_Yes;
    public Transform Dugme_No;
    public GameObject SaveGameEkran;

    public Transform TopInterfejs;
  
    /// <summary>
    /// Each of these is deactivated every time this dialog is enabled; an empty array hides
    /// nothing, and a null entry would throw in OnEnable.
    /// </summary>
    public GameObject[] dijalozi_za_iskljucivanje;

    /// <summary>
    /// The button hit at mouse press, compared at release to decide whether a click completed.
    /// </summary>
    Transform temp_transform;
    Transform transform_koji_se_animira;
    bool pustena_animacija_dugmeta;

    void OnEnable()
    {
        for(int i = 0; i < dijalozi_za_iskljucivanje.Length; i++)
        {
            dijalozi_za_iskljucivanje[i].SetActive(false);
        }
    }
    void Close_this_ekran()
    {
        this.gameObject.SetActive(false);
    }

    void Close()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Records which button gets the child toggling at the next mouse release in Update.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {      
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Cleared on every press, so a press on empty space or a non-button collider leaves
            // null, which no button matches at release.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == Dugme_Quit)
                {                    
                    temp_transform = Dugme_Quit;                    
                }
                if (hit.transform == Dugme_Yes)
                {                  
                    temp_transform = Dugme_Yes;
                }
                if (hit.transform == Dugme_No)
                {                    
                    temp_transform = Dugme_No;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                // Child 1 of the button holds at least three state objects: on release the first
                // is hidden and the second and third are shown.
                transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
                transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);

                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Releasing over a different collider than the one pressed does nothing, so
                // dragging off a button cancels the click.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == Dugme_Quit)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();

                        Close_this_ekran();

                    }
                    if (hit.transform == Dugme_Yes)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();                        

                        // SendMessage calls a method with this name on components of the save
                        // screen object; Close_this_ekran runs only after that call returns.
                        SaveGameEkran.SendMessage("OverWriteThisGame");

                        Close_this_ekran();
                    }
                    if(hit.transform == Dugme_No)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();                          
                        Close_this_ekran();
                    }
                }
            }
        }
    }
}
