/*
 * Spawns terrain chunks ahead of the player and removes old ones. liveChunks lists chunk object
 * names oldest first, starting with MainPlane. Each frame, CheckPosition tests the player's z
 * against chunkBoundaryZ. Once the player is past it, GenerateTerrainChunk places a random prefab
 * after the newest chunk and advances the boundary, and DestroyTerrainChunk drops the oldest.
 */
using UnityEngine;
using System.Collections.Generic;
public class gamecontroller_script : MonoBehaviour {

	Vector3 chunksize;
	public MeshCollider Plane1;	
	private Object[] allChunks;
	/// <summary>
	/// Chunks are found again by name through GameObject.Find, so names must be unique; generated
	/// ones use their instance ID.
	/// </summary>
	private List <string> liveChunks = new List<string>{};
	private Vector3 currentPosition;
	private Vector3 chunkBoundaryVector;
	private float chunkBoundaryZ;

	// Use this for initialization
	void Start () {
		liveChunks.Add ("MainPlane");
		BoxCollider chunkBoundary = GameObject.Find("MainPlane").GetComponent<BoxCollider>();
		chunkBoundaryVector = chunkBoundary.bounds.size;
		Debug.Log("ait" + chunkBoundaryVector);
		// E.g. MainPlane at z 0 and 10 wide in x gives -20, so a player at z 0 gets a chunk from
		// the CheckPosition call below.
		chunkBoundaryZ = GameObject.Find("MainPlane").GetComponent<Transform>().position[2]-(chunkBoundaryVector[0]*2);
		Debug.Log(chunkBoundaryZ);
		allChunks= Resources.LoadAll("Prefabs/Chunks");
		CheckPosition();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("space")){
			// Integer Random.Range excludes its maximum, so the index is 0..Length-1; with no
			// prefabs loaded the array access throws.
			var randomChunkIndex = Mathf.Round(Random.Range(0,allChunks.Length));
			var randomChunk = allChunks[(int) randomChunkIndex]; 
			GenerateTerrainChunk(randomChunk);
		}
		if(Input.GetKeyDown("backspace")){
			DestroyTerrainChunk();
		}
		if(Input.GetKeyDown("delete")){
			CheckPosition();
		}

		CheckPosition();
	}
	public int GenerateTerrainChunk(Object chunkPrefab){
		//find and get chunk
		GameObject lastInLiveChunksObject = GameObject.Find(liveChunks[liveChunks.Count-1]);
		Transform lastInLiveChunksPosition = lastInLiveChunksObject.GetComponent<Transform>();
		BoxCollider lastInLiveChunksBoundary = lastInLiveChunksObject.GetComponent<BoxCollider>();
		var lastInLiveChunksY = lastInLiveChunksPosition.position[1];
		var lastInLiveChunksZ = lastInLiveChunksPosition.position[2];
		var chunkId = 0;

		//generate, name terrain, set position
		var prefabObject = (GameObject)chunkPrefab;
		var rotation = prefabObject.GetComponent<Transform>().rotation;
		var generatedChunk = Instantiate(chunkPrefab,new Vector3(1000,1000,1000),rotation) as GameObject;
		chunkId=generatedChunk.GetInstanceID();
		Debug.Log ("Generated chunk with id: "+ chunkId);
		generatedChunk.name=chunkId.ToString();

		liveChunks.Add(generatedChunk.name);
		BoxCollider generatedChunkBoundary = generatedChunk.GetComponent<BoxCollider>();
		Transform generatedChunkPosition = generatedChunk.GetComponent<Transform>();
		// The new chunk's top meets the newest chunk's bottom and their z faces touch: last at y
		// 0, z 0, both 2 high and 20 long, gives y -2, z 20.
		generatedChunkPosition.position=new Vector3(0,lastInLiveChunksY-lastInLiveChunksBoundary.bounds.size[1]*(0.5f)-generatedChunkBoundary.bounds.size[1]*(0.5f),lastInLiveChunksZ+lastInLiveChunksBoundary.bounds.size[2]*(0.5f)+generatedChunkBoundary.bounds.size[2]*(0.5f));
		
		//update zboundary
		var chunkLength = generatedChunkBoundary.bounds.size[2];
		// The next spawn waits until the player travels one more chunk length.
		chunkBoundaryZ=chunkBoundaryZ+chunkLength;
		return chunkId;
		
	}

	public void DestroyTerrainChunk(){
		Debug.Log ("Destroyed chunk with id: "+liveChunks[0]);
		Destroy(GameObject.Find(liveChunks[0]));
		liveChunks.Remove(liveChunks[0]);
	}


	
	public bool CheckPosition(){
	var boundaryHit = false;
	GameObject [] playerGO = GameObject.FindGameObjectsWithTag("Player");
	Transform player = playerGO[0].GetComponent<Transform>();
	currentPosition=player.position;
	if(currentPosition[2]>chunkBoundaryZ){
		boundaryHit=true;
	}
	if(boundaryHit){
		 var randomChunkIndex = Mathf.Round(Random.Range(0,allChunks.Length));
		 var randomChunk = allChunks[(int) randomChunkIndex];
		 GenerateTerrainChunk(randomChunk);
		 // A spawn that brings the list to five removes the oldest, leaving four.
		 if(liveChunks.Count>=5){
		 DestroyTerrainChunk();
		 }
	}
	else{
		boundaryHit=false;
	}
	return boundaryHit;
	}
}
