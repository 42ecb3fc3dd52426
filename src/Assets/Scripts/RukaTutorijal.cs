/*
 * On enable, sets the Animator's BrojAnimacije to 0 for Klik and to 1 for ManikirStickerDrag.
 * Every other pointer kind leaves the Animator unchanged.
 */
using UnityEngine;

public class RukaTutorijal : MonoBehaviour {

    public VrstaPokazivaca tipPokazivanja;

    void OnEnable()
    {
        switch (tipPokazivanja)
        {
            default:
                break;

            case VrstaPokazivaca.Klik:
                GetComponent<Animator>().SetInteger("BrojAnimacije", 0);
                break;

            case VrstaPokazivaca.SvajpNaGore:
                break;

            case VrstaPokazivaca.ManikirPolish:
                break;

            case VrstaPokazivaca.ManikirStickerDrag:
                GetComponent<Animator>().SetInteger("BrojAnimacije", 1);
                break;

            case VrstaPokazivaca.ManikirRingDrag:
                break;
        }
    }
}
