using UnityEngine;

/// <summary>
/// Copies the tagged ball's position every frame; the distance fields are not applied here.
/// </summary>
public class FollowTrail : MonoBehaviour
{

    GameObject bola;

    public float distanceX, distanceY, distanceZ;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "ball" when the scene starts, or Update fails on a null
        // reference.
        bola = GameObject.FindGameObjectWithTag("ball");
    }

    // Update is called once per frame
    void Update()
    {

        transform.position = bola.transform.position;

    }
}
