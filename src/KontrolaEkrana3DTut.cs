/*
 * Shows one 3D room under the sve3D root. PromeniSobu deactivates every non-null room, then
 * activates the chosen room and the root. UgasiSve hides rooms 0 and 1 and the root.
 */
using UnityEngine;

public class KontrolaEkrana3DTut : MonoBehaviour {

	public GameObject[] sobe3D;
	
	public GameObject sve3D;

	

	private void UkljuciSobu (int soba) {
		
		for(int a=0; a<sobe3D.Length;a++)
		{
			if(sobe3D[a]!=null)
			sobe3D[a].SetActive(false);
		}
		
		// soba must be a valid index into sobe3D. Otherwise the array access throws.
		if(sobe3D[soba]!=null)
		sobe3D[soba].SetActive(true);
		sve3D.SetActive(true);
	}

	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}

	private void UgasiSveSobe()
	{
		sobe3D[0].SetActive(false);
		sobe3D[1].SetActive(false);
		
	}

	public void UgasiSve()
	{
		UgasiSveSobe();
		sve3D.SetActive(false);
	}
}
