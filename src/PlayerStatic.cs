/*
 * Drives a static noise sound from two dials: GetDialsForStatic starts playback and picks the
 * dials from PlayerManager, then Update sets the volume every frame until the current TV is
 * solved.
 */
using UnityEngine;

public class PlayerStatic : MonoBehaviour
{
    AudioSource staticSource;
    PlayerManager playerManagerRef;
    DialControl leftDial;
    DialControl rightDial;

    void Awake()
    {
        playerManagerRef = GetComponent<PlayerManager>();
        staticSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Both dials stay null until GetDialsForStatic runs, so the sound is untouched before
        // then.
        if (leftDial != null && rightDial != null)
        {
            Debug.Log("Running");

            //If solved, these are 1, but as the are incorrect the dial numbers will change this, altering static volume
            staticSource.volume = leftDial.opacity + rightDial.opacity * 0.25f;
            // Only the right dial is scaled, so left 0.4 and right 0.8 give 0.4 + 0.2 = 0.6.
            if (playerManagerRef.CurrentTVSolvedStatus())
            {
                staticSource.Stop();
            }
        }

    }

    public void GetDialsForStatic()
    {
        staticSource.Play();
        leftDial = playerManagerRef.currentLeft.GetComponent<DialControl>();
        rightDial = playerManagerRef.currentRight.GetComponent<DialControl>();
    }
}
