/*
 * Patrols an enemy back and forth between two x positions taken from marker objects. Each frame it
 * sets the horizontal velocity and keeps the vertical velocity from physics.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
    private Rigidbody2D rb;
    public float Speed = 5;
    private bool faceLeft = true;

    public Transform LeftSide;
    public Transform RightSide;

    private float Leftx;
    private float Rightx;



    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Leftx = LeftSide.position.x;
        Rightx = RightSide.position.x;
        // The bounds are copied before the markers are destroyed, so later code reads only Leftx
        // and Rightx.
        Destroy(LeftSide.gameObject);
        Destroy(RightSide.gameObject);
    }

    void Update()
    {
        if (faceLeft == true)
        {
            rb.velocity = new Vector2(-Speed, rb.velocity.y);
            // The direction flips only after the enemy has passed a bound, so it can overshoot by
            // up to one frame's movement.
            if (transform.position.x < Leftx)
            {
                faceLeft = false;
            }
        }
        else
        {
            rb.velocity = new Vector2(Speed, rb.velocity.y);
            if (transform.position.x > Rightx)
            {
                faceLeft = true;
            }
        }
    }
}
