/*
 * Logs the names of all children of otac as one newline-separated message at start.
 */
using UnityEngine;

public class IzlogujImenaDece : MonoBehaviour
{

    public Transform otac;
    void Start()
    {
        string izlogujTekst = string.Empty;
        for (int i = 0; i < otac.childCount; i++)
        {
            izlogujTekst += otac.GetChild(i).name + "\n";
        }
        Debug.Log(izlogujTekst);
    }

}
