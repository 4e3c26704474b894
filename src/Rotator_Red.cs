/*
 * Tumbles the object two degrees per axis every frame, so speed follows frame rate.
 */
using UnityEngine;

public class Rotator_Red : MonoBehaviour
{

    void Update()
    {
        transform.Rotate(2, -2 ,2);
    }
}
