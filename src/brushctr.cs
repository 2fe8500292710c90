/*
 * Holds one Material reference for the object that carries this component.
 */
using UnityEngine;

public class brushctr : MonoBehaviour
{
    public Material mat;
}
