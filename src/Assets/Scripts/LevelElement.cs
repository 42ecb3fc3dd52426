/*
 * Plain data record holding a level number, element type, name index and name scale.
 */
using UnityEngine;

public class LevelElement {
	public int level;
	public TypeOfDressElement typeOfElement;
	
	public int nameOfElementIndex;
	public float sizeOfName = 1;
}
