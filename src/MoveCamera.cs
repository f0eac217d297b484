/*
 * Pressing A starts a coroutine that slides this object in a straight line toward TV index 2 from
 * TVManager.TVList. The target is shifted along X by xPositionOffset, and the object moves at 1
 * unit per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class moveCamera : MonoBehaviour
{

    public float xPositionOffset = 1.1f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.A))
        {
            // Each press starts a separate coroutine, so several moves can run at the same time.
            StartCoroutine(MoveToTV(2));
        }
    }

    IEnumerator MoveToTV(int tvToMoveTo)
    {
        if (tvToMoveTo >= TVManager.TVList.Length)
        {
            Debug.LogError("There arent that many TV's. Check your MoveToTV calls.");
        }

        float speed = 1.0F;

        float startTime = Time.time;

        Vector3 startPosition = transform.position;
        Vector3 TVPosition = TVManager.TVList[tvToMoveTo].transform.position;
        // This is the distance to the TV before the X offset is added, and fracJourney is measured
        // against it.
        float journeyLength = Vector3.Distance(startPosition, TVPosition);
        TVPosition = new Vector3(TVPosition.x + xPositionOffset, TVPosition.y, TVPosition.z);

        // Vector3.Lerp clamps its fraction to 1. Once the elapsed time times speed reaches
        // journeyLength, the position equals the target exactly and the loop ends.
        while (transform.position != TVPosition)
        {
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / journeyLength;
            transform.position = Vector3.Lerp(startPosition, TVPosition, fracJourney);
            yield return new WaitForEndOfFrame();
        }
    }
}
