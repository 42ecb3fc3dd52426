using UnityEngine;

/// <summary>
/// At start, sets every colour in holder.boje to white.
/// </summary>
public class novaTestSkripta : MonoBehaviour
{

    public HolderZaBoje holder;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < holder.boje.Length; i++)
            holder.boje[i] = Color.white;
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
}
