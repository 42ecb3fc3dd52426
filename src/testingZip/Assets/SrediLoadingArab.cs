/*
 * On each enable, passes this TextMesh's text through ArabicFixer.Fix.
 */
using UnityEngine;
using ArabicSupport;


public class SrediLoadingArab : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<TextMesh>().text = ArabicFixer.Fix(GetComponent<TextMesh>().text);
    }

   

}
