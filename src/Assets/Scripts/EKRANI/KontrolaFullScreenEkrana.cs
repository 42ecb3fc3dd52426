using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour {

	// ekrani su deca ovog objekta, redni broj deteta je broj ekrana (2LevelUpEkran, 4MiniGamesEkran, 6ShopZaCoinsEkran...)
	// upaljen je samo jedan; UkljuciEkran(-1) gasi sve
	public void UkljuciEkran(int ekran)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			if(i != ekran)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		if(ekran >= 0 && ekran < transform.childCount)
		{
			transform.GetChild(ekran).gameObject.SetActive(true);
		}
	}

	public bool DecaSuUpaljena()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).gameObject.activeSelf)
			{
				return true;
			}
		}
		return false;
	}
}
