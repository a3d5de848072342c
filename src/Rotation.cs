using UnityEngine;

/// <summary>
/// A steering part that GameController turns on and off with the controls.
/// </summary>
public class Rotation : MonoBehaviour
{
}
