/*
 * Checks the smaller scene scripts of level s1lvl2 after a first run: the collectible trigger,
 * texture sets, the debug overlay counts and the lift test scripts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherPartsTests
{
	/// <summary>
	/// Two frames let the level's scripts run their start and first update.
	/// </summary>
	static void LoadLevel2()
	{
		Play.FirstRun();
		Application.LoadLevel("s1lvl2");
		Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void O1_FoundMakesOneCollectibleAndOneEffectThenClears()
	{
		LoadLevel2();
		Play.Printed();
		// Setting the static Found flag must produce exactly one collectible and one particle
		// effect; the flag is cleared, so the second frame adds nothing.
		PropInteractivityController.Found = true;
		Engine.Frame();
		Engine.Frame();
		Assert.False(PropInteractivityController.Found);
		Assert.Equal(1, Play.Printed().Split('\n').Count(l => l.Trim() == "Found"));
		GameObject cloud = GameObject.Find("cloudCollectible(Clone)");
		Assert.True(cloud.active);
		Assert.Equal(new Vector3(4, 6, 0), cloud.transform.position);
		Assert.Single(Object.FindObjectsOfType(typeof(ParticleController)));
	}

	[Fact]
	public void O2_TextureSetsArePassedOnAndTestScriptCopiesItsTextures()
	{
		LoadLevel2();
		Assert.Contains("Texture Set Ready To Be Tweaked!", Play.Printed());
		Assert.Equal(new[] { "grass", "sky" }, textureHolder.tSetToPass.Select(t => t.texture.name));
		Assert.Equal(new[] { "grass", "sky" }, testScript.textureArray.Select(t => t.name));
	}

	[Fact]
	public void O3_DebugOverlayListsItsCounts()
	{
		LoadLevel2();
		string[] labels = GUI.drawn.Where(d => d.kind == "Label").Select(d => d.text).ToArray();
		// The overlay's texture label must equal the count of all loaded textures at that moment.
		int textures = Resources.FindObjectsOfTypeAll(typeof(Texture)).Length;
		Assert.Contains("Textures " + textures, labels);
		foreach (string count in new[] { "All ", "AudioClips ", "Meshes ", "Materials ", "GameObjects ", "Components ", "Texture Count: " })
			Assert.Contains(labels, l => l.StartsWith(count));
	}

	[Fact]
	public void O4_TestLiftsItsObjectAndTest02LogsEveryFrame()
	{
		LoadLevel2();
		Assert.Equal(new Vector3(2, 20, 3), GameObject.Find("testLift").transform.position);
		Play.Printed();
		Engine.Frame();
		Engine.Frame();
		// Two frames give two lines, one per frame.
		Assert.Equal(2, Play.Printed().Split('\n').Count(l => l.StartsWith("t1 is testLift")));
	}
}
