/*
 * Checks that GameManager.setStar saves "Star" as 1 on emptied PlayerPrefs, then as 2; tests run
 * one at a time because all engine state is static.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
	[Fact]
	public void SetStarCreatesTheKeyAtOneAndAddsOneAfter()
	{
		Engine.Reset();
		GameManager.setStar();
		Assert.Equal(1, PlayerPrefs.GetInt("Star"));
		GameManager.setStar();
		Assert.Equal(2, PlayerPrefs.GetInt("Star"));
	}
}
