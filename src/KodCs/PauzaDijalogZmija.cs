/*
 * Reacts only to pointer release, with no press matching. It raycasts from the HUD camera, and on
 * "NastaviDugme" it hides itself before telling the dialog controller and then the expert matrix
 * to resume.
 */
using UnityEngine;

// Pauza u zmiji (dijaloziSvi[0] od KontrolaDijalogaZmija): NastaviDugme gasi dijalog i pusta odbrojavanje (NastaviIzPauze).
public class PauzaDijalogZmija : MonoBehaviour {

    public Camera HudCamera;
    public KontrolaDijalogaZmija dijalozi;
    public KontrolaMatriceExpert kontrolaExpert;

    void Update () {

        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;
            Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition + (Vector3.forward * 4.71f));

            // Any other hit, or no hit within 30 units, is ignored.
            if (Physics.Raycast(ray, out hit, 30) && hit.transform.name == "NastaviDugme")
            {
                gameObject.SetActive(false);
                dijalozi.UgasioSeDijalog();
                kontrolaExpert.NastaviIzPauze();
            }
        }
    }
}
