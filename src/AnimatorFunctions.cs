using UnityEngine;

/// <summary>
/// Read by the buttons' animation clips.
/// </summary>
public class AnimatorFunctions : MonoBehaviour
{
    public bool disableOnce;
}
