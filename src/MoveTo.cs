/*
 * On start, iTween moves this object to the waypoint's position with a bouncing ease-out.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour
{
	
	public GameObject waypoint;

	// Use this for initialization
	void Start ()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", waypoint.transform.position, "easetype", "easeOutBounce"));
	}
	
	
}
