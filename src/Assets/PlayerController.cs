/*
 * Each physics step, pushes the player's Rigidbody with a force built from the horizontal and
 * vertical input axes.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody rb;
    private float speed = 10.0f;

    void Awake()
    {
        // Makes the game run as fast as possible
        Application.targetFrameRate = 1000;
    }
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {
        // Kinematic bodies ignore forces, so input is skipped while the body is kinematic.
        if (rb.isKinematic != true)
        {

            var HorizAxis = Input.GetAxis("Horizontal");
            var VertAxis = Input.GetAxis("Vertical");
            Vector3 movement = new Vector3(HorizAxis, 0f, VertAxis);
            rb.AddForce(movement * speed);
        }
    }

}
