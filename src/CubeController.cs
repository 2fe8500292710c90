/*
 * Holds movement settings and two lists for a chain of body pieces; GrowSnake spawns a copy of
 * bodyPrefab and appends it to bodyPartrs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CubeController : MonoBehaviour
{
    public float MoveSpeed = 5;
    public float SteerSpeed = 180;
    public float Steerdirection;
    public int gap;
    public GameObject bodyPrefab;
    public List<GameObject> bodyPartrs = new List<GameObject>();
    public List<Vector3> positionHistory = new List<Vector3>();
    public void GrowSnake()
    {
        // With no position or parent given, the copy takes the prefab's own transform.
        GameObject body = Instantiate(bodyPrefab);
        bodyPartrs.Add(body);
    }
}
