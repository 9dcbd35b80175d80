/*
 * Moves the object straight up at Speed units per second and destroys it once its y reaches 26.
 */
using UnityEngine;

public class PlaneMove : MonoBehaviour
{
    // 速度
    public float Speed = 4;
    // 移动方向向量
    Vector3 movement;

    void Start()
    {
        // 向上移动
        movement.y = Speed; 
    }

    void Update()
    {
        if (transform.position.y >= 26)
        {
            Destroy(gameObject);
        }
        transform.position += movement * Time.deltaTime;
    }
}
