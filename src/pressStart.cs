using UnityEngine;

public class pressStart : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Called each frame, so a new one-second punch of scale 10 is requested every frame.
        iTween.PunchScale(gameObject, new Vector3(10, 10, 10), 1.0f);
    }
}
