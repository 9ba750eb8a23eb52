using System.Collections.Generic;
using System.Linq;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>Jobs 3, 4, 5 and 7: a turn resolves, the AI fires, a level ends, its score is kept.</summary>
public class TurnTests
{
	/// <summary>Return ends the humans' turn; frames run until the next turn's input or the game's end.</summary>
	static void EndTurn(PlayerLoop loop)
	{
		Game game = Game.CurrentGame;
		int turn = game.TurnCount;
		Harness.Press(loop, KeyCode.Return);
		Assert.True(loop.RunUntil(() => game.CurrentState >= GameModel.GameState.FinishedSubGame
			|| (game.TurnCount > turn && game.CurrentState == GameModel.GameState.Inputing), 3000));
	}

	/// <summary>Every target of the level destroyed, as hits by the player's ship would leave them.</summary>
	static void DestroyTargets(Game game)
	{
		foreach (CollectableModel target in game.CurrentSystem.Collectables.Where(c => c.CheckLabel(1)).ToList())
			target.Damage(target.Health + 1, game.CurrentShip, out bool killed);
	}

	[Fact]
	public void AHumansTripleCannonShotSpendsOneShellAndItsShellsFlyUntilTheyHitOrLeave()
	{
		PlayerLoop loop = Harness.StartLevel("Demo.2");
		Game game = Game.CurrentGame;
		Player human = game.CurrentPlayer;
		human.CycleChosenAction(); // the weapon icon: Cannon, then the triple cannon
		Assert.Equal(TurnData.Actions.Tripple_Cannon, game.CurrentShip.CurrentFiringSolution.ChosenAction);
		Assert.Equal(2, human.WeaponsAvailable.GetAmmoCount(TurnData.Actions.Tripple_Cannon));

		Harness.Press(loop, KeyCode.Return);
		Dictionary<BulletModel, Vector3> fired = new Dictionary<BulletModel, Vector3>();
		Assert.True(loop.RunUntil(() =>
		{
			foreach (BulletModel b in game.CurrentSystem.Bullets.Where(b => b.OwningPlayer == human && !fired.ContainsKey(b)))
				fired[b] = new Vector3((float)b.X, (float)b.Y, (float)b.Z);
			return game.CurrentState == GameModel.GameState.Upkeep;
		}, 3000));

		Assert.Equal(3, fired.Count);
		// Each shell flew on from where it was first seen, or hit something in its first frame.
		Assert.All(fired, shot => Assert.True(shot.Key.CurrentState != CelestialObject.State.Alive
			|| shot.Value != new Vector3((float)shot.Key.X, (float)shot.Key.Y, (float)shot.Key.Z)));
		Assert.Equal(1, human.WeaponsAvailable.GetAmmoCount(TurnData.Actions.Tripple_Cannon));

		Assert.True(loop.RunUntil(() => game.CurrentState == GameModel.GameState.Inputing, 1000));
		Assert.Equal(1, game.TurnCount);
		// Shells that hit or left are gone with their graphics; one still in orbit flies on.
		List<BulletModel> flying = game.CurrentSystem.Bullets.Where(b => b.OwningPlayer == human).ToList();
		Assert.All(flying, b => Assert.Equal(CelestialObject.State.Alive, b.CurrentState));
		Assert.Equal(flying.Count, Scene.AllObjects().Count(o => o.name.StartsWith("glowBullet1")));
	}

	[Fact]
	public void TheComputersShipFiresTheShotItsBrainChoseFromItsStock()
	{
		PlayerLoop loop = Harness.StartLevel("Demo.2");
		Game game = Game.CurrentGame;
		Player computer = game.Players.Single(p => !p.IsHuman);
		ShipModel ship = computer.Ships.Single();
		Dictionary<TurnData.Actions, int> held = new Dictionary<TurnData.Actions, int>(computer.WeaponsAvailable.WeaponsAvailable);

		Harness.Press(loop, KeyCode.Return);
		Assert.True(loop.RunUntil(() => game.CurrentState != GameModel.GameState.Thinking, 1000));
		TurnData.Actions action = ship.PrevFiringSolution.ChosenAction;
		Assert.NotEqual(0, held.GetValueOrDefault(action));
		Assert.Equal(held[action] == WeaponCollection.Unlimited ? held[action] : held[action] - 1, computer.WeaponsAvailable.GetAmmoCount(action));
		// The Brain's solution was fired, not the layout's, which has the default power of 40.
		Assert.NotEqual(40, ship.PrevFiringSolution.Power);

		HashSet<BulletModel> fired = new HashSet<BulletModel>();
		Assert.True(loop.RunUntil(() =>
		{
			fired.UnionWith(game.CurrentSystem.Bullets.Where(b => b.OwningPlayer == computer));
			return game.CurrentState == GameModel.GameState.Upkeep;
		}, 3000));
		if (action != TurnData.Actions.Shield && action != TurnData.Actions.Teleport) Assert.NotEmpty(fired);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ALevelIsWonWhenItsTargetsAreDestroyedAndLostWhenItsTurnsRunOut(bool targetsDestroyed)
	{
		PlayerLoop loop = Harness.StartLevel("TargetPractice.2");
		Game game = Game.CurrentGame;
		if (targetsDestroyed) DestroyTargets(game);
		else game.TurnCount = 11; // the level's last turn; one missile hits one target at most

		EndTurn(loop);

		Assert.Equal(GameModel.GameState.FinishedSubGame, game.CurrentState);
		Assert.Equal(targetsDestroyed ? Stats.GameStats.GameResult.Win : Stats.GameStats.GameResult.Loss, game.CurrentGameResult);
	}

	[Fact]
	public void AWonLevelsScoreAndTheLevelItUnlocksAreThereAfterARestartAndALaterLossKeepsTheBest()
	{
		PlayerLoop loop = Harness.StartLevel("MammothSchool.1");
		string prefs = Application.persistentDataPath;
		Assert.False(Campaign.Current().GetScoreForLevel("MammothSchool.2").IsVisible);
		Game.CurrentGame.TurnCount = 5; // won on turn 6, when the score has begun to fall with turns
		DestroyTargets(Game.CurrentGame);
		EndTurn(loop);
		// The scoreboard shows the score that the game saved.
		int score = CampaignProgress.GetProgress().GetScore("MammothSchool.1");
		Assert.True(score > 0);
		OptionManager board = Scene.AllObjects().First(o => o.name == "OptionManager").GetComponent<OptionManager>();
		Assert.Equal("Score: " + score + "    best: " + score, board.OptionScoreTitle.GetComponent<TextMesh>().text);

		Harness.NewRun(prefs);
		Assert.Equal(score, CampaignProgress.GetProgress().GetScore("MammothSchool.1"));
		Campaign.Score won = Campaign.Current().GetScoreForLevel("MammothSchool.1");
		Assert.True(won.IsComplete);
		Assert.InRange(won.Paws, 1, 3);
		Assert.True(Campaign.Current().GetScoreForLevel("MammothSchool.2").IsVisible);

		// Played again and lost: the loss scores 0, and the best stays.
		loop = new PlayerLoop("MainScene");
		UnityGameManager.SetCampaign("MammothSchool.1");
		loop.Run(20);
		Game.CurrentGame.TurnCount = 11;
		EndTurn(loop);
		Assert.Equal(Stats.GameStats.GameResult.Loss, Game.CurrentGame.CurrentGameResult);
		Harness.NewRun(prefs);
		Assert.Equal(score, CampaignProgress.GetProgress().GetScore("MammothSchool.1"));
	}
}
