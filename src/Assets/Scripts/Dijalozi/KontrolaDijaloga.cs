using UnityEngine;

public class KontrolaDijaloga : MonoBehaviour {

	// dijalozi su deca ovog objekta; svaki dijalog sam pali i gasi aktivanDijalog u OnEnable/OnDisable
	public static bool aktivanDijalog;

	void Awake () {
		aktivanDijalog = false;
	}

	public void UgasiDijaloge()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
		aktivanDijalog = false;
		Time.timeScale = 1;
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
