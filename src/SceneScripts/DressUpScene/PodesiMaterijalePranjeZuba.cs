/*
 * On start, loads fur and eye textures from Resources using indices saved in PlayerPrefs, then
 * assigns them to the referenced materials. The fur index picks the adult body, head and baby
 * textures. The same head texture also goes to the makeup materials. The eye index picks the eye
 * texture. The Material assets themselves are changed, so every renderer sharing them shows the
 * new texture.
 */
using UnityEngine;

public class PodesiMaterijalePranjeZuba : MonoBehaviour
{
	public Material glavniMat;
	public Material headMat;
	public Material headMatSminkanje;
	public Material headMatSminkanjeGlitter;
	public Material glavniMatMali;
	public Material eyeMat;
	private string extensionHeadFurs = "Head/headFur";
	private string pathToResourcesEyes = "DressUp/Eyes/Eye";
	private string pathToResourcesFurs = "DressUp/Furs/";
	private string extensionAdultFurs = "Adult/adultFur";
	private string extensionBabyFurs = "Baby/babyFur";


	void Start ()
	{
		// A missing key gives 0. For example, index 3 loads "DressUp/Furs/Adult/adultFur3" and
		// "DressUp/Furs/Head/headFur3".
		int krzno = PlayerPrefs.GetInt ("characterActive1", 0);
		glavniMat.mainTexture = Resources.Load (pathToResourcesFurs + extensionAdultFurs + krzno.ToString ()) as Texture2D;
		headMat.mainTexture = Resources.Load (pathToResourcesFurs + extensionHeadFurs + krzno.ToString ()) as Texture2D;
		// The baby and both makeup materials are optional and are skipped when unassigned, while
		// the main, head and eye materials have to be set.
		if (glavniMatMali != null) {
			glavniMatMali.mainTexture = Resources.Load (
                                        pathToResourcesFurs + extensionBabyFurs + krzno.ToString ()) 
                                        as Texture2D;
		}
		if (headMatSminkanje != null) {
			headMatSminkanje.mainTexture = Resources.Load (
                                           pathToResourcesFurs + extensionHeadFurs + krzno.ToString ()) 
                                           as Texture2D;
		}
		if (headMatSminkanjeGlitter != null) {
			headMatSminkanjeGlitter.SetTexture ("_MainTex", Resources.Load (
                                               pathToResourcesFurs + extensionHeadFurs + krzno.ToString ()) 
                                               as Texture2D);
		}

		// A separate key selects the eye, so index 2 loads "DressUp/Eyes/Eye2"; if no texture
		// exists at a path, Resources.Load returns null and the material is left without a main
		// texture.
		int eye = PlayerPrefs.GetInt ("characterActive2", 0);
		eyeMat.mainTexture = Resources.Load (pathToResourcesEyes + eye.ToString ()) as Texture2D;
	}
}
