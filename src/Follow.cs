using UnityEngine;

public class Follow : MonoBehaviour
{
    public Transform follow;
    public float followSpeed = 20;
    public Rigidbody2D enemy;
    private Vector3 Pos;

    private void Start()
    {
        follow = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        enemy = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        Pos = follow.transform.position - gameObject.transform.position;
        Pos.z = 0;
        // && binds before ||. Stops vertical movement into ground this enemy's body or head is
        // touching.
        if (GetComponentInChildren<Enemy>().bodyIsGround && Pos.y < 0
            || GetComponentInChildren<EnemyIfDead2>().headIsGround&& Pos.y > 0)
        {
            Pos.y = 0;
        }
        transform.position += Pos / followSpeed;

    }
}
