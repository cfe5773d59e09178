/*
 * Checks the save file round trip through saveLoad and the sound controller's play, stop, mute and
 * scene-load behaviour.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveAndSoundTests
{
	[Fact]
	public void L14_SaveAndLoadRoundTripThroughPersistentDataPath()
	{
		Play.FirstRun();
		savedGameData data = new savedGameData();
		// Fills entries in several arrays, so a wrong index or dimension on reload would show.
		data.metaScores[1, 2, 0] = true;
		data.totalScores[6, 20] = 1234;
		data.levelsComplete[0, 3] = true;
		data.rocketLock[4] = true;
		data.rocketMessage[4] = true;
		saveLoad store = new saveLoad();
		Assert.True(store.SaveToFile(data, "savegame.frz"));
		// The saved text carries the version attribute that loading checks.
		Assert.Contains("Version=\"5\"", File.ReadAllText(Play.DataFile("savegame.frz")));

		savedGameData loaded = store.LoadFromFile("savegame.frz");
		Assert.True(loaded.metaScores[1, 2, 0]);
		Assert.False(loaded.metaScores[1, 2, 1]);
		Assert.Equal(1234, loaded.totalScores[6, 20]);
		Assert.True(loaded.levelsComplete[0, 3]);
		Assert.True(loaded.rocketLock[4]);
		Assert.True(loaded.rocketMessage[4]);
	}

	[Fact]
	public void L14_MissingFileOrAnotherVersionLoadsNothing()
	{
		Play.FirstRun();
		saveLoad store = new saveLoad();
		// With no file, loading returns null; a file whose version is changed to 4 is rejected
		// with null as well, not read.
		Assert.Null(store.LoadFromFile("savegame.frz"));
		store.SaveToFile(new savedGameData(), "savegame.frz");
		string path = Play.DataFile("savegame.frz");
		File.WriteAllText(path, File.ReadAllText(path).Replace("Version=\"5\"", "Version=\"4\""));
		Assert.Null(store.LoadFromFile("savegame.frz"));
	}

	[Fact]
	public void L15_SoundsPlayStopMuteAndStopWhileALevelLoads()
	{
		Play.FirstRun();
		// soundsD maps a sound name to its index in sounds.
		int pop = (int)soundController.soundsD["chickenPop"];
		AudioSource source = soundController.sounds[pop].audio;
		// PlaySound moves the sound's transform to the given position before playing.
		soundController.PlaySound(pop, new Vector3(3, 4, 0));
		Assert.True(source.isPlaying);
		Assert.Equal(new Vector3(3, 4, 0), soundController.sounds[pop].transform.localPosition);
		soundController.StopSound(pop);
		Assert.False(source.isPlaying);

		soundController.MuteOn();
		Assert.True(soundController.isMute);
		Assert.All(soundController.sounds, s => Assert.True(s.audio.mute));
		soundController.MuteOff();
		Assert.All(soundController.sounds, s => Assert.False(s.audio.mute));

		// Loading another scene must stop a sound that is still playing.
		soundController.PlaySound(pop, Vector3.zero);
		Application.LoadLevel("loadScreen");
		Engine.Frame();
		Assert.False(source.isPlaying);
	}
}
