using UnityEngine;
/// <summary>
/// podesava visinu dugmica u market za poitons
/// koje se animiraju u toku gde su prikazani
/// </summary>
public class SetButtonHeightPotions : MonoBehaviour
{
    public bool setButton;

    public float height;
    public Transform gore;
    public Transform dole;
    public Transform center;


    void Start()
    {

    }

    void Update()
    {
        // Re-applied every frame so an animated height moves both ends and stretches the middle;
        // height 2 puts gore at y 2, dole at -2 and center y scale at 1.4.
        if ( setButton )
        {
            gore.localPosition = new Vector3( 0.0f , height , 0.0f );
            dole.localPosition = new Vector3( 0.0f , -height , 0.0f );
            center.localScale = new Vector3( 1.0f , height * 0.7f , 1.0f );
        }
    }

    void OnDisable()
    {
        // Collapsing to zero on disable makes the next showing start closed.
        height = 0.0f;
        gore.localPosition = new Vector3( 0.0f , height , 0.0f );
        dole.localPosition = new Vector3( 0.0f , -height , 0.0f );
        center.localScale = new Vector3( 1.0f , height * 0.7f , 1.0f );
    }

}
