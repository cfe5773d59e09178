// The other parts' scripts, held by level 2: the collectible manager, the texture sets and test
// scripts, and the developer overlay and test scripts.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Each marker is an empty object that only gives a point: the collectible at (4, 6, 0) and the
	/// particles one unit below it at (4, 5, 0).
	/// </summary>
	static void OtherParts()
	{
		GameObject cloud = Obj("cloudCollectible", Vector3.zero, null);
		// The cloud is turned off before it becomes a prefab, and Instantiate copies that flag, so
		// every copy starts inactive.
		cloud.active = false;
		Engine.Prefab(cloud);
		GameObject effect = Obj("collectibleParticles", Vector3.zero, null);
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<ParticleController>();
		Engine.Prefab(effect);
		CollectibleManager collectibles = Obj("collectibleManager", Vector3.zero, null).AddComponent<CollectibleManager>();
		collectibles.CloudPrefab = cloud;
		collectibles.Collectible = Obj("collectibleMarker", new Vector3(4, 6, 0), null);
		// The manager is given the prefab's own ParticleSystem, not one on a live copy.
		collectibles.ParticleSystem = effect.GetComponent<ParticleSystem>();
		collectibles.ParticleSpawnLocation = Obj("particleMarker", new Vector3(4, 5, 0), null);

		GameObject textures = Obj("textureSets", Vector3.zero, null);
		textureHolder holder = textures.AddComponent<textureHolder>();
		holder.textureSet = new[] { TextureSetting("grass"), TextureSetting("sky") };
		// The two textures are listed in the same order as the entries of textureSet.
		textures.AddComponent<testScript>().values = new[] { Tex("grass"), Tex("sky") };

		test lifted = Obj("testLift", new Vector3(2, 0, 3), null).AddComponent<test>();
		// test02 is handed the test component on testLift through its t1 field.
		Obj("testLog", Vector3.zero, null).AddComponent<test02>().t1 = lifted;
		Obj("objectDebug", Vector3.zero, null).AddComponent<objectDebugScript>();
	}

	/// <summary>
	/// Every entry gets the same sizes, mip-map flag and compression, so two entries differ only by
	/// their texture.
	/// </summary>
	static textureClass TextureSetting(string name)
	{
		return new textureClass { texture = Tex(name), iphoneSize = 256, iphone4Size = 512, ipadSize = 512, androidSize = 256, hasMipMaps = true, compressionSetting = compressionType.trueColor };
	}
}
