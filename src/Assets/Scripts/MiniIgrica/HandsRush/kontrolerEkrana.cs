using UnityEngine;

public class kontrolerEkrana : MonoBehaviour {

	public GameObject[] Ekrani;

	//upali jedan ekran, ostale ugasi
	public void UpaliEkran(int ekran) {
		for (int i = 0; i < Ekrani.Length; i++) {
			Ekrani[i].SetActive(i == ekran);
		}
	}
}
