/*
 * Moves an enemy toward the object tagged Player each physics step, using the ground contact flags
 * of its body and head children to block vertical movement.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public Transform follow;
    public float followSpeed = 20;
    public Rigidbody2D enemy;
    private Vector3 Pos;
    private Enemy body;
    private EnemyIfDead2 head;

    private void Start()
    {
        follow = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        enemy = GetComponent<Rigidbody2D>();
        body = GetComponentInChildren<Enemy>();
        head = GetComponentInChildren<EnemyIfDead2>();
    }

    private void FixedUpdate()
    {
        Pos = follow.transform.position - gameObject.transform.position;
        Pos.z = 0;
        // && binds before ||. Stops vertical movement into ground this enemy's body or head is
        // touching.
        if (body.bodyIsGround && Pos.y < 0
            || head.headIsGround&& Pos.y > 0)
        {
            Pos.y = 0;
        }
        // Each step covers 1/followSpeed of the gap: at 40 an 8-unit gap shrinks by 0.2.
        transform.position += Pos / followSpeed;

    }
}
