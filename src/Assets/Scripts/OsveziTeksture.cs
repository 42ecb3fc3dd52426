/*
 * Exposes three nail textures to the Inspector; ExecuteInEditMode also runs its callbacks in the
 * editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OsveziTeksture : MonoBehaviour {
    public Texture2D tekturaZaNokti, tekturaZaNoktiBezStikera, tekturaMaskaZaGlitter;
    
    void Start() {
    }

    public void Refresh() {
        
	}
    	
}
