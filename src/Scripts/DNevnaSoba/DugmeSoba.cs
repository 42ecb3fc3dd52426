/*
 * Shows an energy value from 0 to 100: it caps values above 100, switches between a red warning
 * object (below 3) and a particle effect, writes a rounded percent, tints two sprites from a
 * gradient and slides a bar along local Y.
 */
using UnityEngine;

public class DugmeSoba : MonoBehaviour {

    public TextMesh energijaText;
    public GameObject particle;
    public GameObject crvenoSve;
    public Gradient gradColor;
    public Transform progressGame;
    public SpriteRenderer bojaProgress1;
    public SpriteRenderer bojaProgress2;


	void Start () {




    }
	

    public void PodesiProgress(float prog)
    {


        if (prog> 100)
        {
            prog = 100;
        }

        if (prog < 3f)
        {
            if (crvenoSve.activeInHierarchy == false)
            {
                crvenoSve.SetActive(true);
                particle.SetActive(false);
            }
        }
        else
        {
            if (crvenoSve.activeInHierarchy == true)
            {
                // Hiding the red object is left to its UgasiSe handler; until that deactivates it,
                // this branch repeats on later calls.
                crvenoSve.SendMessage("UgasiSe");
                particle.SetActive(true);
            }

        
            
        }


        int proc = Mathf.RoundToInt(prog);
        if (energijaText.text != proc.ToString() + "%")
        {
            energijaText.text = proc.ToString() + "%";
        }

        // The bar position is linear in prog. For example, 0 gives -0.836 + 0.068 ≈ -0.768 and 100
        // gives about 0. Values below 0 are not clamped.
        float pomeraj = (0.00768f * prog) - 0.836f;
       

        bojaProgress1.color = gradColor.Evaluate(prog/ 100f);
        bojaProgress2.color = gradColor.Evaluate(prog/ 100f);

        progressGame.localPosition = new Vector3(0f, pomeraj + 0.06807563f, 0f);

    }


}
