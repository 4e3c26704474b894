/*
 * Shrinks the object as the Player object moves away. Each frame, every scale axis is rebuilt from
 * its current value and the distance, then clamped to 2–8.
 */
using UnityEngine;

public class ScaleToCamera : MonoBehaviour
{
    float startingDistance;
    Vector3 startingScale;
    GameObject player;

    void Start()
    {
        player = GameObject.Find("Player");
        startingDistance = Vector3.Distance(player.transform.position, transform.position);
        startingScale = transform.localScale;

    }

    void Update()
    {
        float distance = Vector3.Distance(player.transform.position, transform.position);
        Vector3 newScale = transform.localScale;
        // Example: a scale of 8 at distance 50 gives 8 + (8 - 50) / 10 = 3.8.
        newScale.x = Mathf.Clamp(8 + (newScale.x - distance) / 10, 2f, 8f);
        newScale.y = Mathf.Clamp(8 + (newScale.y - distance) / 10, 2f, 8f);
        newScale.z = Mathf.Clamp(8 + (newScale.z - distance) / 10, 2f, 8f);
        
        transform.localScale = newScale;
    }
}
