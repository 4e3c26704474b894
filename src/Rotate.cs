using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float rotationsPerSecond = 0.1f;
	// Update is called once per frame
	void Update ()
	{
		// Degrees per second are rotationsPerSecond times 360, so the default 0.1 gives 36 degrees
		// a second, one full turn every 10 seconds.
		transform.eulerAngles += Time.deltaTime * Vector3.up * rotationsPerSecond * 360;
    }
}
