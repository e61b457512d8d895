// The start: does the Unity editor's part, laying out the scene in code; then a frame for each line read.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Engine.Clear runs first, so every call starts from an empty scene and empty input. The
	/// player is returned so callers can move or read it.
	/// </summary>
	public static GameObject LayOut(string character) {
		Engine.Clear();
		new GameObject("MainPlane").AddComponent<BoxCollider>().size = new Vector3(10, 1, 20);
		// AddResource takes each chunk back out of the scene, so the 20 and 30 long chunks exist
		// only as Prefabs/Chunks resources for Resources.LoadAll.
		foreach (var length in new[] { 20, 30 }) {
			var chunk = new GameObject("Chunk" + length);
			chunk.AddComponent<BoxCollider>().size = new Vector3(10, 2, length);
			Engine.AddResource("Prefabs/Chunks", chunk);
		}
		var player = new GameObject(character) { tag = "Player" };
		player.AddComponent<Rigidbody>();
		player.AddComponent<MeshCollider>();
		player.AddComponent<CapsuleCollider>().enabled = false;
		player.AddComponent<PlayerController>();
		player.AddComponent<skier>();
		new GameObject("ChaseCamera").AddComponent<CameraFollow>();
		new GameObject("FollowCamera").AddComponent<followcow>();
		var music = new GameObject("Music");
		foreach (var clip in new[] { "ost_squish", "ost_aniki", "ost_kanjobazzoie", "ost_christmas" })
			music.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
		music.AddComponent<Music>();
		new GameObject("GameController").AddComponent<gamecontroller_script>();
		return player;
	}

	static void Main(string[] args) {
		var player = LayOut(args.Length > 0 ? args[0] : "pSphere1");
		var chase = GameObject.Find("ChaseCamera").transform;
		var follow = GameObject.Find("FollowCamera").transform;
		var sources = GameObject.Find("Music").GetComponents<AudioSource>();
		string line;
		while ((line = Console.ReadLine()) != null) {
			foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				// Vertical=1 holds an axis across later lines until it is set again. Any other
				// word, including one with two equals signs, is a key pressed for this frame only,
				// since Frame clears keys.
				var axis = word.Split('=');
				if (axis.Length == 2) Engine.HoldAxis(axis[0], float.Parse(axis[1]));
				else Engine.PressKey(word);
			}
			Engine.Frame();
			// Names are listed in component order, which is the order the clips were added in
			// LayOut.
			var playing = string.Join(",", sources.Where(a => !a.mute).Select(a => a.clip.name));
			Console.WriteLine("player " + player.transform.position + " chase " + chase.position + " follow " + follow.position + " music " + playing);
		}
	}
}
