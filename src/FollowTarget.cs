using UnityEngine;

public class FollowTarget : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Resetting the destination each frame lets the agent follow a moving target; a disabled
		// follower isn't updated, so its agent keeps the last destination.
		GetComponent<NavMeshAgent>().destination = target.position;
	}
}
