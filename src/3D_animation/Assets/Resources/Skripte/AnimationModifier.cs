/*
 * Holds an inspector-editable list of AnimationType2 entries; Start and Update do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationModifier : MonoBehaviour {


public List<AnimationType2> animType;

void Start () {

}

void Update () {
}
}
