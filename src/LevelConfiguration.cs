/*
 * Plain data for one level: the layout arrays, two colors, chicken and background kinds, the level
 * type, time and count targets, a speed ramp and a difficulty value.
 */
using UnityEngine;

/// <summary>
/// Serializable, so Unity can edit and save instances of it inside other components' fields.
/// </summary>
[System.Serializable]
public class LevelConfiguration
{	
	public string nameOfLevel;
	public int[] levelConfig;
	public float[] levelConfigYpositions;
	public Color firstColor;
	public Color secondColor;
    public TypeOfChicken firstChicken;
    public TypeOfChicken secondChicken;
	public TypeOfBackground background;
	public TypeOfLevel type;
	public float timeToLast;
	public int numberToReach;
    public float startingSpeed;
    public float maxSpeed;
    public float speedStep;
    /// <summary>
    /// Limits the difficulty in the inspector to a slider from 1 to 9000.
    /// </summary>
    [Range(1, 9000)]
    public int difficulty;
}


/// <summary>
/// Has the same fields minus background and difficulty. It is not marked Serializable, so Unity
/// does not show it in the inspector.
/// </summary>
public class LevelConfigurationFalse
{	
	public string nameOfLevel;
	public int[] levelConfig;
	public float[] levelConfigYpositions;
	public Color firstColor;
	public Color secondColor;
    public TypeOfChicken firstChicken;
    public TypeOfChicken secondChicken;
	public TypeOfLevel type;
	public float timeToLast;
	public int numberToReach;
    public float startingSpeed;
    public float maxSpeed;
    public float speedStep;
}
