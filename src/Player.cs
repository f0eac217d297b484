using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public int playerId;
    public float yPositionOffset;
    public float zPositionOffset = -0.5f;
    Vector3 initalPosition;

    void Awake()
    {
        initalPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Glides to the TV at this index in the list, shifted by yPositionOffset and zPositionOffset.
    /// The index must be valid for the list.
    /// </summary>
    public IEnumerator MoveToTV(int tvToMoveTo, List<GameObject> avayableTvList)
    {
        float startTime = Time.time; // Keep track of when our lerp started.
        
        Vector3 startPosition = transform.position; // Converts start position transform in Vector3 
        Vector3 destination = avayableTvList[tvToMoveTo].transform.position; // Converts end position transform in Vector3 
        
        float journeyLength = Vector3.Distance(startPosition, destination); // Distance between each start and end position

        // Speed equals distance, so the trip takes about one second. For 4 units, speed is 4 and
        // after 0.5 s fracJourney is 0.5.
        float speed = 1.0F * journeyLength; // Declearing speed

        // The offsets are added after journeyLength is measured, but fracJourney still depends
        // only on elapsed time.
        destination = new Vector3(destination.x, yPositionOffset + destination.y, zPositionOffset + destination.z);

        // Lerp clamps the fraction at 1, so the position lands on destination and the loop ends.
        while (transform.position != destination)
        {
            float distCovered = (Time.time - startTime) * speed; // Time.time = time the game has been running for
            float fracJourney = distCovered / journeyLength;

            transform.position = Vector3.Lerp(startPosition, destination, fracJourney);

            yield return new WaitForEndOfFrame();
        }

    }

    /// <summary>
    /// Makes the same one-second glide back to the spot recorded in Awake.
    /// </summary>
    public IEnumerator ReturnToStart()
    {
        float startTime = Time.time; // Keep track of when our lerp started.

        Vector3 startPosition = transform.position; // Converts start position transform in Vector3
        Vector3 destination = initalPosition; // Converts end position transform in Vector3

        float journeyLength = Vector3.Distance(startPosition, destination); // Distance between each start and end position

        float speed = 1.0F * journeyLength; // Declearing speed

        while (transform.position != destination)
        {
            float distCovered = (Time.time - startTime) * speed; // Time.time = time the game has been running for
            float fracJourney = distCovered / journeyLength;

            transform.position = Vector3.Lerp(startPosition, destination, fracJourney);

            yield return new WaitForEndOfFrame();
        }
    }
}
