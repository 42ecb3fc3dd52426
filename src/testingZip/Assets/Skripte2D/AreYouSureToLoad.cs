/*
 * Confirmation popup for loading a saved game. A click counts only when the HudCamera raycast on
 * press and the one on release hit objects with the same name. "YesDugme" asks LoadGameEkran to
 * load the slot it stored earlier, and each of the three buttons hides the popup. The pressed
 * button is animated through the "dugmePritisnuto" Animator bool.
 */
using UnityEngine;

public class AreYouSureToLoad : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;

    public KontrolaZvuka kojiZvuk;
    public LoadGameEkran LoadGameSkripta;

    string pom = string.Empty;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraPomocni = RaycastFunct2DCamera(Input.mousePosition);
            // If both press and release hit nothing, both names are empty and still match, so
            // KlikNa2DObjekat gets an empty name: it plays the click sound and matches no button.
            if (rez2dKamera == rez2dKameraPomocni)
            {
                KlikNa2DObjekat(rez2dKameraPomocni);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }


    }


    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);

        if (imeObjekta == "xDugme")
        {
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {

            // The parameterless UcitajProgress uses the slot number that
            // LoadGameEkran.UcitajProgress(int) stored before it showed this popup.
            LoadGameSkripta.UcitajProgress();

            gameObject.SetActive(false);
        }
        else if (imeObjekta == "NoDugme")
        {
            gameObject.SetActive(false);
        }


    }




    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // pom keeps the name of the pressed object, so the release call unpresses that same
            // button even if the pointer has moved elsewhere.
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }



    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Hits farther than 30 units are ignored, and while Komunikacija.Chartboost is set every
        // raycast resolves to an empty name, so no button reacts.
        if (Physics.Raycast(ray, out hit, 30) && (!Komunikacija.Chartboost))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }




}
