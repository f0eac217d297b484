/*
 * In Awake it picks a random clip from videoList for the VideoPlayer on this object and starts
 * preparing it.
 */
using UnityEngine;
using UnityEngine.Video;
using System.Collections.Generic;

public class VidSpawn : MonoBehaviour
{
    public List<VideoClip> videoList;
    public VideoPlayer videoPlayer;

    // Use this for initialization
    void Awake()
    {
        videoPlayer = GetComponent<VideoPlayer>();

        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count -
        // 1.
        int randomvid = Random.Range(0, videoList.Count);

        videoPlayer.clip = videoList[randomvid];
        videoPlayer.Prepare();


    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
}
