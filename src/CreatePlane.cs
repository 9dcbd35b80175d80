/*
 * Spawns a random prefab every 1 to 2 seconds at a random x along y = -27 and gives it a PlaneMove
 * component.
 */
using UnityEngine;

public class CreatePlane : MonoBehaviour
{
    public GameObject[] prefab;
    private GameObject Plane;
    public float countTime = 1;
    private int randomIndex;

    private void Update()
    {
        countTime -= Time.deltaTime;
        if (countTime <= 0)
        {
            countTime = Random.Range(1f, 2f);
            // The integer range excludes prefab.Length, so each index is valid when the array has
            // at least one entry.
            randomIndex = Random.Range(0, prefab.Length);
            Plane = Instantiate(prefab[randomIndex]);
            Plane.transform.position = new Vector3(Random.Range(-27f, 20f), -27);
            Plane.AddComponent<PlaneMove>();
        }
    }
} 
