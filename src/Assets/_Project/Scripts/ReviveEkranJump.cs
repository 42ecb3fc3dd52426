/*
 * Runs the revive prompt. Escape either closes the ad overlay or confirms death through kontrola.
 * Pointer presses are ray-cast through HudCamera against 3D colliders. Buttons whose names contain
 * Dugme animate while held. A click counts only when press and release hit the same object:
 * NoDugme confirms death, and YesDugme asks the Komunikacija object to play a video ad.
 */
using UnityEngine;

public class ReviveEkranJump : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;
    string pom = string.Empty;
    public Pudla kontrola;

    void OnEnable()
    {
    }

    void OnDisable()
    {

    }



    void Update()
    {
        // While Komunikacija.Chartboost is set, Escape only sends SkloniChartboost. Otherwise it
        // confirms death.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrola.PotvrdioSmrt();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The pressed name is kept so the release can compare against it.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera3 = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }
            // Releasing on a different object cancels the click. Two misses both give an empty
            // string, which no branch handles.
            if (rez2dKamera == rez2dKamera3)
            {
                KlikNa2DObjekat(rez2dKamera3);
            }
        }
    }




    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "NoDugme")
        {
            kontrola.PotvrdioSmrt();

        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
            }
        }
    }



    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The pressed button's name is stored so the release un-presses that same button even
            // if the pointer has moved.
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }







    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns empty when nothing is within 30 units or the ad flag is set, so every button is
        // ignored while an ad is shown.
        if (Physics.Raycast(ray, out hit, 30f) && !Komunikacija.Chartboost)
        { 
            return hit.transform.name;
        }
        return string.Empty;
    }
}
