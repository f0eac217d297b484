using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VictorySequence : MonoBehaviour
{
    private AudioSource audioPlayer;

    public AudioClip victoryFanfare;

    public AudioClip[] drumrollSequence;


    // Use this for initialization
    void Start()
    {
        // Expects an AudioSource on the same object.
        audioPlayer = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator victorySequence()
    {
        // Yields once, so the coroutine ends on the next frame.
        yield return null;
    }

}
