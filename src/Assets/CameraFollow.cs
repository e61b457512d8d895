/*
 * Every physics step, re-finds the Player-tagged object and eases the camera toward a point 10
 * units above and 10 units behind it.
 */
using UnityEngine;
public class CameraFollow : MonoBehaviour {
    public Transform Player;

    void FixedUpdate() {
        TrackPlayer();
    }
    void TrackPlayer() {
        Player = GameObject.FindWithTag("Player").transform;
        var newX = Player.position.x;
        var newY = Player.position.y + 10;
        var newZ = Player.position.z-10;
        var newPosition = new Vector3(newX, newY, newZ);
        transform.position = Vector3.Lerp(transform.position, newPosition, Time.deltaTime*5f);
    }
}
