/*
 * Keeps at most one HUD panel in sobe2D active. PromeniSobu turns on the entry at index soba and
 * turns off all the others, skipping null entries. An out-of-range soba leaves every panel off.
 * UgasiSve turns every panel off.
 */
using UnityEngine;

public class KontrolaEkranaHUDTut : MonoBehaviour {
	
	public GameObject[] sobe2D;
	

	private void UkljuciSobu (int soba) {
		
			for(int a=0; a<sobe2D.Length;a++)
		{
			if(soba==a)
			{
				
				if(sobe2D[a]!=null)
				sobe2D[a].SetActive(true);
			}
			else
			{
				if(sobe2D[a]!=null)
				sobe2D[a].SetActive(false);
			}
			
		}
	}

	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}

	private void UgasiSveSobe()
	{
		for(int a=0; a<sobe2D.Length;a++)
		{
			sobe2D[a].SetActive(false);
		}
		
	}

	public void UgasiSve()
	{
		UgasiSveSobe();
	}
}
