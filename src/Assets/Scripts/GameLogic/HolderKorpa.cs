/*
 * Keeps this object's children as a short stack: enabling it destroys every child, and DodataHrana
 * drops the last child once more than 50 exist, then restacks the rest by index along z.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour {

	void OnEnable () {
		if(transform.childCount>0){
			for(int i=transform.childCount-1;i>=0;i--){
				Destroy(transform.GetChild(i).gameObject);
			}
		}
	}
	
	public void DodataHrana(){//kada pojede 
		if(transform.childCount>50){
			Destroy(transform.GetChild(transform.childCount-1).gameObject);
		}
		for(int i=0;i<transform.childCount;i++){//zbog z ose imamo ovaj kod
			Transform k=transform.GetChild(i);
			// Only z changes, so child i sits at depth i*0.03; for example, child 3 goes to 0.09.
			k.localPosition = new Vector3(k.localPosition.x,k.localPosition.y,i*0.03f);
		}
	}
}
