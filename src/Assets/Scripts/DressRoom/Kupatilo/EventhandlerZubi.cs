/*
 * Exposes Poceo and Zavrsio, both with empty bodies, and holds a FolowObject reference.
 */
using UnityEngine;

public class EventhandlerZubi : MonoBehaviour
{
    public FolowObject folow;

    public void Poceo()
    {
    }

    public void Zavrsio()
    {
    }
}
