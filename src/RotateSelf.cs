/*
 * Spins the object about its Z axis at speed degrees per second, scaled by frame time.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour
{
    public int speed;

    void Update()
    {
        this.transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
