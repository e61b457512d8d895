/*
 * Each test builds the scene with Program.LayOut, which clears scene, resources and input first.
 * It then sets axes, keys, flags or positions and runs frames through Play. Play redirects the
 * console, so Debug.Log output from the behaviours comes back as a string to match.
 * Application.targetFrameRate is never cleared, so it keeps whatever value the last run set.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// Console.Out is swapped for a StringWriter only while the frames run, then put back, so the
	/// log holds exactly what those frames printed.
	/// </summary>
	static string Play(int frames) {
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		for (var i = 0; i < frames; i++) Engine.Frame();
		Console.SetOut(console);
		return log.ToString();
	}

	[Fact]
	public void AxesPushThePlayerUnlessKinematic() {
		var player = Program.LayOut("pSphere1");
		Assert.Equal(1000, Application.targetFrameRate);
		player.GetComponent<Rigidbody>().isKinematic = true;
		Engine.HoldAxis("Vertical", 1);
		Engine.HoldAxis("Horizontal", -1);
		Play(10);
		// Frame moves only non-kinematic rigidbodies, so z stays 0 here while the axes are held.
		Assert.Equal(0, player.transform.position.z);
		player.GetComponent<Rigidbody>().isKinematic = false;
		Play(10);
		Assert.Equal(0.22, player.transform.position.z, 3);
		Assert.Equal(-0.22, player.transform.position.x, 3);
	}

	[Fact]
	public void ChaseCameraEasesTowardsAboveAndBehindThePlayer() {
		Program.LayOut("pSphere1");
		var camera = GameObject.Find("ChaseCamera").transform;
		Play(1);
		Assert.Equal(1, camera.position.y, 3);
		Play(200);
		Assert.Equal(10, camera.position.y, 3);
		Assert.Equal(-10, camera.position.z, 3);
	}

	[Fact]
	public void FollowCameraSitsAboveAndBehindThePlayer() {
		var player = Program.LayOut("cow");
		Engine.HoldAxis("Vertical", 1);
		Play(20);
		var p = player.transform.position;
		// Vector3 has no equality operator, so this compares all three floats exactly through the
		// struct's default Equals.
		Assert.Equal(new Vector3(p.x, p.y + 7, p.z - 5), GameObject.Find("FollowCamera").transform.position);
	}

	[Theory]
	[InlineData("pSphere1", "ost_squish")]
	[InlineData("Skier_Prefab", "ost_aniki")]
	[InlineData("cow", "ost_kanjobazzoie")]
	[InlineData("frosty", "ost_christmas")]
	[InlineData("nobody", "ost_squish,ost_aniki,ost_kanjobazzoie,ost_christmas")]
	public void CharacterPicksItsMusic(string character, string playing) {
		Program.LayOut(character);
		var log = Play(1);
		var sources = GameObject.Find("Music").GetComponents<AudioSource>();
		Assert.Equal(playing, string.Join(",", sources.Where(a => !a.mute).Select(a => a.clip.name)));
		// "No music" must appear in the log only for the unknown character, the case where all
		// four sources stay unmuted.
		Assert.Equal(character == "nobody", log.Contains("No music"));
	}

	[Fact]
	public void PlayerSwapsMeshColliderForCapsule() {
		var player = Program.LayOut("frosty");
		Play(1);
		Assert.False(player.GetComponent<MeshCollider>().enabled);
		Assert.True(player.GetComponent<CapsuleCollider>().enabled);
	}

	[Fact]
	public void PassingTheBoundaryAddsChunksAfterAndBelowAndDropsTheOldest() {
		Program.LayOut("Skier_Prefab").transform.position = new Vector3(0, 0, 5);
		Engine.HoldAxis("Vertical", 1);
		var log = Play(300);
		// Every generated chunk name is collected in log order, so the last entries are the newest
		// chunks.
		var ids = Regex.Matches(log, "Generated chunk with id: (.+)").Select(m => m.Groups[1].Value).ToList();
		// The fourth chunk's log line must be followed directly by the removal of MainPlane.
		Assert.Contains("Generated chunk with id: " + ids[3] + "\nDestroyed chunk with id: MainPlane", log);
		// The fifth-newest chunk must be gone while the four newest still exist.
		Assert.Null(GameObject.Find(ids[ids.Count - 5]));
		var live = ids.Skip(ids.Count - 4).Select(GameObject.Find).ToList();
		for (var i = 1; i < live.Count; i++)
			AssertFollows(live[i - 1], live[i]);
	}

	[Fact]
	public void KeysAddDropAndCheck() {
		var player = Program.LayOut("pSphere1");
		// The player is set far back here and far ahead below; the test expects one chunk from
		// space and two from delete.
		player.transform.position = new Vector3(0, 0, -1000);
		Engine.PressKey("space");
		var id = Regex.Match(Play(1), "Generated chunk with id: (.+)").Groups[1].Value;
		AssertFollows(GameObject.Find("MainPlane"), GameObject.Find(id));

		Engine.PressKey("backspace");
		Play(1);
		Assert.Null(GameObject.Find("MainPlane"));

		player.transform.position = new Vector3(0, 0, 1000);
		Engine.PressKey("delete");
		Assert.Equal(2, Regex.Matches(Play(1), "Generated chunk").Count);
	}

	/// <summary>
	/// The next chunk's centre must sit half of both lengths further along z and half of both
	/// heights lower. For example, a 20-long chunk at z 0, y 0 followed by a 30-long one puts it at
	/// z 25, y -2 when both are 2 high.
	/// </summary>
	static void AssertFollows(GameObject last, GameObject next) {
		var a = last.GetComponent<BoxCollider>().size;
		var b = next.GetComponent<BoxCollider>().size;
		Assert.Equal(last.transform.position.z + (a.z + b.z) / 2, next.transform.position.z, 3);
		Assert.Equal(last.transform.position.y - (a.y + b.y) / 2, next.transform.position.y, 3);
	}
}
