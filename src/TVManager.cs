/*
 * In Awake it fills static arrays: each child of this object becomes a TV, and each TV's
 * TVProperties is stored at the same index. It also collects all objects tagged "TV Screen" so
 * that DisableAllTVScreens can deactivate them.
 */
using UnityEngine.PostProcessing;
using UnityEngine;

public class TVManager : MonoBehaviour
{
    public static GameObject[] TVList; // we will fill this ourselves in awake.

    public static TVProperties[] TVStatus;

    public static GameObject[] TVScreens;

    // Use this for initialization
    void Awake()
    {
        TVList = new GameObject[transform.childCount];

        for (int i = 0; i < TVList.Length; i++)
        {
            TVList[i] = transform.GetChild(i).gameObject;
        }

        TVStatus = new TVProperties[transform.childCount];

        for (int i = 0; i < TVStatus.Length; i++)
        {
            // TVStatus[i] belongs to TVList[i], and it is null for a child without a TVProperties
            // component.
            TVStatus[i] = (TVProperties)TVList[i].GetComponent("TVProperties");
        }

        TVScreens = GameObject.FindGameObjectsWithTag("TV Screen");
   
    }
    public static void DisableAllTVScreens()
    {
        for (int i = 0; i < TVScreens.Length; i++)
        {
            TVScreens[i].SetActive(false);
        }
    }
}
