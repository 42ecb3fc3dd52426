/*
 * Picks a glass variant by index: it shows the matching asset, colours the drink, and sets the
 * blend shapes of the drink and the glass.
 */
using UnityEngine;

public class SetTypeOfGlass : MonoBehaviour {

	public GameObject[] assetsForGlass;
	public Material drinkMaterial;
	public SkinnedMeshRenderer dringSkin;

	public Color[] colors;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.G)) {
			// The int overload excludes 5, so the G key tests types 0 to 4.
			SetType(Random.Range(0,5));
		}

	}

	public void SetType(int type) {
		SetAsset(type);
		SetColorOfDrink(type);
		SetShapeOfGlass(type);
	}

	void SetAsset(int number) {
		for (int i=0; i<assetsForGlass.Length; i++) {
			if (i==number) {
				assetsForGlass[i].SetActive(true);
			} 
			else {
				assetsForGlass[i].SetActive(false);
			}
		}
	}

	void SetColorOfDrink(int number) {

		drinkMaterial.color = colors[number];

	}

	void SetShapeOfGlass(int number) {

		// Blend shapes are offset by one. Type 0 gives -1, which matches no index, so all four
		// weights are zeroed. Type 2 sets shape 1 to 100.
		SetDrink(number-1);
		SetGlass(number-1);

	}

	void SetDrink(int number) {
		// Only four blend shapes are set, whatever the length of assetsForGlass.
		for (int i=0; i<4; i++) {
			if (i==number) {
				dringSkin.SetBlendShapeWeight(i, 100f);
			}
			else {
				dringSkin.SetBlendShapeWeight(i, 0f);
			}
		}
	}

	void SetGlass(int number) {
		
		for (int i=0; i<4; i++) {
			if (i==number) {
				GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100f);
			}
			else {
				GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0f);
			}

		}

	}

}
