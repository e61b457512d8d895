using UnityEngine;

public class followcow : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		Transform player = playerObject.GetComponent<Transform>();
		
		var newX = player.position.x;
		var newY = player.position.y;
		var newZ = player.position.z;
		// A fixed offset of 7 up and 5 back, set every frame with no smoothing.
		transform.position = new Vector3(newX,newY + 7,newZ - 5);
	}
}
