using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public GameObject currentLeft;
    public GameObject currentRight;

    // The dials of the current set are solved when both opacities are 1.
    public bool CurrentTVSolvedStatus()
    {
        return currentLeft.GetComponent<DialControl>().opacity == 1 && currentRight.GetComponent<DialControl>().opacity == 1;
    }
}
