/*
 * Lets the player drag movable platforms with the pointer. A press that ray-hits a child named
 * PlatformaDetePomeranje grabs that child's parent. The parent then follows the pointer in world
 * space until the button is released or PrekiniDrzanje reports a landing on it.
 */
using UnityEngine;

public class KliktanjeNaPlatforme : MonoBehaviour
{
    bool Pomeraj;
	GameObject Privremeni;
	Transform PrivremeniCale;
	
    void Start()
    {
        
	}
	
	/// <summary>
	/// PomeranjePlatforma sends this on its first landing. The drag ends only if that platform is
	/// the one being held.
	/// </summary>
	public void PrekiniDrzanje(Transform SkocioNa)
	{
		if(SkocioNa == PrivremeniCale)
			Pomeraj = false;
	}
	
	/// Kliktanje
	void Update()
	{
        if (Input.GetMouseButtonDown(0))
		{
			if (RayCast2DNotEmpty(Input.mousePosition))
			{
				Privremeni = RayCast2D(Input.mousePosition);
				// Only children with this exact name can be grabbed, and PomeranjePlatforma
				// renames its child after the first landing.
				if (Privremeni.name == "PlatformaDetePomeranje")
				{
					PrivremeniCale = Privremeni.transform.parent;
					Pomeraj = true;
				}
			}
		}
		
		if (Pomeraj)
		{
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			PrivremeniCale.position = new Vector3(p.x, p.y, 0);
		}
        // The release is checked after the move, so the platform still follows the pointer on the
        // release frame.
        if (Input.GetMouseButtonUp(0))
        {
            Pomeraj = false;
        }
	}
    //2d//
    public bool RayCast2DNotEmpty(Vector2 Poz)
    {
        try
        {
            // A zero direction turns the ray into a point test at the clicked world position. A
            // miss, or a hit whose name is empty, returns false.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Poz), Vector2.zero);
            if (hit.transform == null || hit.transform.gameObject == null)
            {
                return false;
            }
            if (hit.transform.name == string.Empty)
            {
                return false;
            }
            return true;
        }
        catch (MissingReferenceException)
        {
            return false;
        }
    }

    //vraca neki 3d i kod 2d kamere tj objekat, ako se pritisne na nesto
    public GameObject RayCast2D(Vector2 Poz)
    {
        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Poz), Vector2.zero);

        // On a miss hit.transform is null, which is why Update calls RayCast2DNotEmpty first.
        return hit.transform.gameObject;
    }
}
