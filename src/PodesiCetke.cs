/*
 * Keeps a ring index over transform.childCount and gives each CetkaSenka in cetke its own state,
 * offset by that index. Each arrow call therefore shifts every entry one step, wrapping at both
 * ends.
 */
using UnityEngine;

public class PodesiCetke : MonoBehaviour {
	public bool senkaJeHolder = false;
	public bool rumeniloJeHolder = false;
	public bool ruzJeHolder = false;

	int stanje = 0;
	public CetkaSenka[] cetke;

	void Start () {
		PodesiStanja (0);
	}

	public void PomeriSveDesno () {
		int novoStanje = stanje + 1;
		if (novoStanje == transform.childCount)
			novoStanje = 0;
		
		PodesiStanja (novoStanje);

	}
	public void PomeriSveLevo () {
		int novoStanje = stanje - 1;
		if (novoStanje == -1)
			novoStanje = transform.childCount-1;
		
		PodesiStanja (novoStanje);
	}





	void PodesiStanja (int novoStanje)
	{
		stanje = novoStanje;
		for (int i = 0; i < cetke.Length; i++) {
			// Wraps with a single subtraction, so cetke must not outnumber the children. For
			// example, with 18 children, stanje 17 and entry 3 give 2.
			int stanjeNew = i + stanje;
			if (stanjeNew > transform.childCount - 1)
				stanjeNew = stanjeNew - transform.childCount;

			cetke [i].PromeniStanje (stanjeNew);
		}
	}

}
