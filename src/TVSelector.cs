using UnityEngine;

public class TVSelector : MonoBehaviour
{
    [SerializeField]
    public int currentTV;

    [SerializeField]
    public int nextTV;

    // Use this for initialization
    void Start()
    {
        // The integer upper bound is exclusive: 5 sets give 0 to 4.
        currentTV = Random.Range(0, TVManager.TVList.Length);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void chooseNewTV()
    {
        nextTV = Random.Range(0, TVManager.TVList.Length);
    }
}
