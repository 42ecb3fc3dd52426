/*
 * Spreads four energy buttons evenly along x across the HUD camera's view, changing only their x
 * positions. The left bound is the screen's left edge in world units plus 0.57. The right bound is
 * the right edge minus 0.7 in scene 10, or minus 1.85 in any other scene.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour {

    public Camera HUDCamera;
    /// <summary>
    /// Needs at least four elements; indices 0 to 3 are placed from left to right.
    /// </summary>
    public Transform[] dugmiciEnergija;

	void Start () {
        PodesiDugmice();
	}

    public void PodesiDugmice()
    {
        float poz2 = 0.0f;
        float alfa1 = 0.0f;
        float lev = 0.0f;
        Vector3 centarSirine2 = new Vector3();
        if(Application.loadedLevel == 10)
        {
            centarSirine2 = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
            poz2 = centarSirine2.x - 0.7f;
        } else
        {
            centarSirine2 = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
            poz2 = centarSirine2.x - 1.85f;
        }
        
        Vector3 screenZero = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0));
        lev = screenZero.x + 0.57f;
        dugmiciEnergija[0].position = new Vector3(lev, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
        // The gap is a third of the span. For example, lev -3 and poz2 3 give a gap of 2, so the x
        // positions are -3, -1, 1 and 3.
        alfa1 = (poz2 - lev) / 3.0f;
        dugmiciEnergija[1].position = new Vector3(lev + alfa1, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
        dugmiciEnergija[2].position = new Vector3(poz2 - alfa1, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
        dugmiciEnergija[3].position = new Vector3(poz2, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
    }

    public void PodesiDugmiceTeretana()
    {

    }

}
