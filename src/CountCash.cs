/*
 * Holds the Cash value a pickup adds; Awake keeps the latest instance in _CountCash.
 */
using UnityEngine;

public class CountCash : MonoBehaviour
{
    public int Cash;
    public static CountCash _CountCash;

    private void Awake()
    {
        _CountCash = this;
    }
}
