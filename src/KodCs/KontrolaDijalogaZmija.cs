/*
 * Shows one dialog from dijaloziSvi at a time and keeps the static DijalogPrikazan flag in step
 * with what is visible.
 */
using UnityEngine;

public class KontrolaDijalogaZmija : MonoBehaviour {

    private bool prikazujBlur;

    public GameObject[] dijaloziSvi;
    public static bool DijalogPrikazan;

    private int prethodnoUpaljeniDijalog=-1;

	// Use this for initialization
	void Awake () {
        DijalogPrikazan = false;

       

        // systemMemorySize is in megabytes, so prikazujBlur becomes true only above 800 MB.
        if (SystemInfo.systemMemorySize > 800)
        {
            prikazujBlur = true;
        }
        
    }

    public void UpaliEkran(int ekran)
    {


    }

    public void PrikaziDijalog(int dijalog) {


        
        if (prethodnoUpaljeniDijalog != -1)
        {

            dijaloziSvi[prethodnoUpaljeniDijalog].SetActive(false);

        }

		dijaloziSvi[dijalog].SetActive(true);

        prethodnoUpaljeniDijalog = dijalog;

        DijalogPrikazan = true;
    }



    public void UgasioSeDijalog() {


        ProveriDijaloge();
    
    
    }

    /// <summary>
    /// Rebuilds state from the hierarchy, and if several children are active the last one wins. Its
    /// child index is later used to index dijaloziSvi, so the child order must match that array.
    /// </summary>
    private void ProveriDijaloge() {

        prethodnoUpaljeniDijalog = -1;
        DijalogPrikazan = false;
        for (int i = 0; i < this.transform.childCount; i++) {
        
          if(this.transform.GetChild(i).gameObject.activeInHierarchy)
          {

              Debug.Log("prikazan je dijalog: " + this.transform.GetChild(i).name);

              DijalogPrikazan = true;
              prethodnoUpaljeniDijalog =i;
          }
     
        }

    
    
    }

}
