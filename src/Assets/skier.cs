using UnityEngine;

public class skier : MonoBehaviour {

    // Use this for initialization
    void Start () {

	}

	// Update is called once per frame
	void Update () {
		// Runs every frame on the player; both colliders must exist, or this throws.
		if( gameObject.tag == "Player")
		{
			MeshCollider meshCollider = gameObject.GetComponent<MeshCollider>(); 
			meshCollider.enabled = false;
			CapsuleCollider characterCollider = gameObject.GetComponent<CapsuleCollider>(); 
			characterCollider.enabled = true;
		}
	}
}
