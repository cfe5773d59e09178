using UnityEngine;

public static partial class Scenes
{
	static void Level1() { }
	static void Level2() { }
}
