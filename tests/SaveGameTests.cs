/*
 * Tests how SaveGame stores per-level records and reads them back. Each test first points
 * GAME_PLAYERPREFS at a fresh store from Play.NewPrefs(), so no test sees data another one wrote.
 * Load always builds a new SaveGame and calls LoadLocal, so a value that survives a reload must
 * have gone through the store rather than staying in memory. Fill writes one known record to a
 * level, and AssertEmpty checks the defaults that an unwritten or rejected level reads as.
 */
using System;
using UnityEngine;
using Xunit;

public class SaveGameTests
{
	static SaveGame Load()
	{
		SaveGame save = new SaveGame();
		// Every reload goes through this call with the same arguments, so the tests differ only in
		// what the store holds.
		save.LoadLocal(null, true, true, true, true, true, true);
		return save;
	}

	static void Fill(SaveGame save, int level)
	{
		save.SetPoints(level, 120);
		save.SetTime(level, 42.5f);
		save.SetStars(level, 2);
		save.SetResult(level, "won");
		save.SetDate(level, new DateTime(2024, 5, 6, 7, 8, 9));
		save.SetTop(level, 3);
	}

	/// <summary>
	/// An empty level reads as zero, an empty string and a default DateTime.
	/// </summary>
	static void AssertEmpty(SaveGame save, int level)
	{
		Assert.Equal(0, save.GetPoints(level));
		Assert.Equal(0f, save.GetTime(level));
		Assert.Equal(0, save.GetStars(level));
		Assert.Equal("", save.GetResult(level));
		Assert.Equal(new DateTime(), save.GetDate(level));
		Assert.Equal(0, save.GetTop(level));
	}

	[Fact]
	public void EachLevelIsKeptEncryptedAndReadBackByANewSaveGame()
	{
		Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", Play.NewPrefs());
		Fill(Load(), 2);
		// The raw stored strings must not hold the plain points or result, which shows the values
		// are stored encoded rather than as plain text.
		Assert.NotEqual("120", PlayerPrefs.GetString("sg2_2"));
		Assert.DoesNotContain("won", PlayerPrefs.GetString("sg5_2"));

		SaveGame save = Load();
		Assert.Equal(120, save.GetPoints(2));
		Assert.Equal(42.5f, save.GetTime(2));
		Assert.Equal(2, save.GetStars(2));
		Assert.Equal("won", save.GetResult(2));
		Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), save.GetDate(2));
		Assert.Equal(3, save.GetTop(2));
		// Level 1 was never written, so it must still read as empty.
		AssertEmpty(save, 1);
	}

	[Fact]
	public void ASaveFromAnotherDeviceReadsAsEmptyAndIsStampedForThisOne()
	{
		Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", Play.NewPrefs());
		try
		{
			// The device id comes from the environment. The finally block clears it so later tests
			// run with no id set.
			Environment.SetEnvironmentVariable("GAME_DEVICE_ID", "device-A");
			Fill(Load(), 1);
			Environment.SetEnvironmentVariable("GAME_DEVICE_ID", "device-B");
			SaveGame save = Load();
			AssertEmpty(save, 1);
			save.SetPoints(4, 70);

			// Stamped for B: B's own save reads back, A's stays gone.
			save = Load();
			Assert.Equal(70, save.GetPoints(4));
			AssertEmpty(save, 1);
		}
		finally { Environment.SetEnvironmentVariable("GAME_DEVICE_ID", null); }
	}

	[Fact]
	public void ResetAllDataClearsTheLevels()
	{
		Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", Play.NewPrefs());
		SaveGame save = Load();
		Fill(save, 1);
		Fill(save, 5);
		save.ResetAllData();
		save = Load();
		AssertEmpty(save, 1);
		AssertEmpty(save, 5);
	}

	// A level's score, as the level scene hands it over: kept when better, with its stars, saved and sent to the server.
	[Fact]
	public void ABetterScoreIsKeptWithItsStarsSavedAndSentALowerOneChangesNothing()
	{
		using (Play.Server())
		{
			Play.Scene("Menu");
			GameManager game = GameManager.getInstance();
			Assert.True(Engine.RunUntil(() => game.gameServer != null && game.gameServer.isInit, 10f));
			LevelData level = game.gameData.GetLevelData(3);
			// Each pair is a score and the stars it should earn: 49 earns 0, 50 earns 1, 100 earns
			// 2 and 150 earns 3. The best values change only once isLoading clears, after the
			// server exchange.
			foreach (int[] score in new[] { new[] { 49, 0 }, new[] { 50, 1 }, new[] { 100, 2 }, new[] { 150, 3 } })
			{
				level.currentScore = score[0];
				level.Save();
				Assert.Equal(score[0], level.score);
				Assert.Equal(score[1], level.stars);
				Assert.True(Engine.RunUntil(() => !level.isLoading, 10f));
				Assert.Equal(score[0], level.bestScore);
				Assert.Equal(score[1], level.bestStars);
			}
			// 120 is below the best of 150, so Save keeps 150 and 3 stars, and isLoading stays
			// false at once because nothing is sent.
			level.currentScore = 120;
			level.Save();
			Assert.False(level.isLoading);
			Assert.Equal(150, level.score);
			Assert.Equal(3, level.stars);

			SaveGame save = Load();
			Assert.Equal(150, save.GetPoints(3));
			Assert.Equal(3, save.GetStars(3));
			// Level 2 was never scored, so saving level 3 must leave it empty.
			Assert.Equal(0, save.GetPoints(2));
		}
	}
}
