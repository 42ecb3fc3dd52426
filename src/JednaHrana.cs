using UnityEngine;

//svi podaci koji predstavljaju jednu vrstu hrane
public struct JednaHrana
{
    public int tipHrane;
    public int redniBrojHrane;
    public int kolicinaHrane;
    public int idHrane;

    //da li hrana znaci da jeste ista hrana uporediva
    public bool JednakiSu(JednaHrana pom2)
    {
        // kolicinaHrane and idHrane are ignored, so two stacks of one food with different amounts
        // compare equal.
        if(tipHrane == pom2.tipHrane && redniBrojHrane == pom2.redniBrojHrane)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Not bounded below zero. On a struct copy the stored value is unchanged.
    /// </summary>
    public void SmanjiKolicinuZaJedan()
    {
        kolicinaHrane--;
    }
}
