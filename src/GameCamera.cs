/*
 * Gives the game camera through Instance; Scene sets MainCamera to the Camera on the same object.
 */
using UnityEngine;

public class GameCamera : MonoInstance<GameCamera>
{
	public Camera MainCamera;
}
