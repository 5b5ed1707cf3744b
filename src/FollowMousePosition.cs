/*
 * Each frame, after all Update calls have run, moves this object to the mouse cursor's position.
 */
using UnityEngine;

public class FollowMousePosition : MonoBehaviour
{
    private void LateUpdate()
    {
        // The mouse position is in screen pixels with z of 0, and is assigned unconverted as the
        // world position.
        transform.position = Input.mousePosition;
    }
}
