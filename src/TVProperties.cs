/*
 * Gathers the DialControl components on this object and its children, and takes the first two
 * found as the left and right knobs.
 */
using UnityEngine;

public class TVProperties : MonoBehaviour
{
    private DialControl[] knobs;

    public DialControl leftKnob;

    public DialControl rightKnob;

    void Awake()
    {
        knobs = GetComponentsInChildren<DialControl>();
        //there will only be two.
        leftKnob = knobs[0];
        rightKnob = knobs[1];
    }
}
