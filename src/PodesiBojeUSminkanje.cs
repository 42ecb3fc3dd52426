/*
 * At start, it copies the bathroom colors and texture numbers held in DressBathRoom's static
 * fields onto the wall and floor materials.
 */
using UnityEngine;

public class PodesiBojeUSminkanje : MonoBehaviour {

	public Material donjiMaterijal;
	public Material gornjiMaterijal;

	private string pathToResourcesFloor = "MenjanjeSoba/Kupatilo/PaterniPlocice/";
	private string pathToResourcesWall = "MenjanjeSoba/ZajednickiPaterniZid/";

	void Start () 
	{
		gornjiMaterijal.color = DressBathRoom.bojaZaKupatilo;

		donjiMaterijal.color = DressBathRoom.bojaZaKupatiloDole;

		// The texture name is the number appended to the folder path; for example, 3 loads
		// MenjanjeSoba/ZajednickiPaterniZid/3. These are shared Material assets, so every renderer
		// that uses them changes.
		gornjiMaterijal.mainTexture = Resources.Load (pathToResourcesWall + DressBathRoom.brojkaTekstureKupatilo.ToString ()) as Texture2D;
		donjiMaterijal.mainTexture = Resources.Load (pathToResourcesFloor + DressBathRoom.brojkaTekstureKupatiloDole.ToString ()) as Texture2D;
	}
}
