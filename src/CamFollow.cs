/*
 * Eases the camera toward the object tagged Player each physics step, keeping its own z.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
    public Transform follow;
    private Vector3 Pos;
    public float followSpeed = 20;

    private void Start()
    {
        follow = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    private void FixedUpdate()
    {
        Pos = follow.transform.position - gameObject.transform.position;
        Pos.z = 0;
        // Each step covers 1/followSpeed of the gap: a 10-unit gap at 20 shrinks by 0.5.
        transform.position += Pos / followSpeed;
    }
}
