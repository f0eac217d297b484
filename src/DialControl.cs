/*
 * Holds one dial's opacity; both dials at 1 make a set solved.
 */
using UnityEngine;

public class DialControl : MonoBehaviour
{
    public float opacity;
}
