// Replacement for the UVAnimation class of the outside SpriteManager script, written from its callers in
// src/: a named run of texture cells that Sprite.PlayAnim shows one after another.
using UnityEngine;

public class UVAnimation
{
	public string name;
	public int loopCycles;			// how many times it repeats after the first run (-1: for ever)
	public Vector2[] frames;		// lowerLeftUV of each cell
	public float framerate = 15f;	// cells a second
}
