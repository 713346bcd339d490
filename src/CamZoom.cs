/*
 * Starts this object at the main camera's position, eases it 2 units further along world Z during
 * each physics step, and destroys it after 2 seconds.
 */
using UnityEngine;

public class CamZoom : MonoBehaviour
{

    GameObject mainCam;
    float startTime, journeyLength;
    Vector3 finalPos;

    // Start is called before the first frame update
    void Start()
    {
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        transform.localPosition = mainCam.transform.position;
        finalPos = new Vector3(mainCam.transform.position.x, mainCam.transform.position.y, mainCam.transform.position.z + 2);

        Destroy(gameObject, 2f);
    }

    void FixedUpdate()
    {
        // Each step closes 4% of the remaining Z gap, so it only approaches the target: a 2-unit
        // gap becomes 1.92 after the first step.
        transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, finalPos.z), 0.04f);
    }
}
