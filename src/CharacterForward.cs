using UnityEngine;

/// <summary>
/// Sits on a bus stop. Once the bus stops over it, the stop's group walks forward at one unit a
/// second, so its passengers reach the bus, which hides them as they board.
/// </summary>
public class CharacterForward : MonoBehaviour
{
    bool walking;

    public void Move_forward()
    {
        walking = true;
    }
    void Update()
    {
        if (walking)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 1f);
        }
    }
}
