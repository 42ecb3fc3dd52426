/*
 * At start, makes every pixel of tekstura and teksturaUsta that is not white fully transparent,
 * keeping its colour channels, then uploads the result with Apply. Both textures must be readable
 * for GetPixels.
 */
using UnityEngine;

public class SrediTekstureSminkanje : MonoBehaviour {
    public Texture2D tekstura;
    public Texture2D teksturaUsta;

	// Use this for initialization
	void Start () {
        Color[] crne = tekstura.GetPixels();
        for(int i = 0; i < crne.Length; i ++){
            // Any pixel not equal to Color.white, including light greys, loses its alpha.
            if(crne[i] != Color.white){
                crne[i].a = 0;
            }
        }

        tekstura.SetPixels(crne);
        tekstura.Apply();
        Color[] usta = teksturaUsta.GetPixels();
        for (int i = 0; i < usta.Length; i++)
        {
            if (usta[i] != Color.white)
            {
                usta[i].a = 0;
            }
        }

        teksturaUsta.SetPixels(usta);
        teksturaUsta.Apply();
	}
	
}
