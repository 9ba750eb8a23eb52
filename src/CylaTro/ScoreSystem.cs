/*
 * Builds a static registry of named score systems and totals a finished game's score with them.
 * ScoreSysGenerator creates every ScoreSystem, fills it with ScorePart entries and their weights,
 * and registers it under its name. ScoreSystem.GetScore rescales the weights so they sum to
 * MaxScore. It then adds each part's clamped 0 to 1 result times its scaled weight.
 * GenerateScoreSystems must run before GetScoreSystem is used, because an unknown name falls back
 * to "default", and that lookup throws KeyNotFoundException if nothing is registered.
 */
using System;
using System.Collections.Generic;
using CylaTro;
namespace CylaTro
{
	public static class ScoreSysGenerator
	{
		public static void GenerateScoreSystems()
		{
			// Emptying the registry first lets this method run again, since AddScoreSystem uses
			// Dictionary.Add, which throws ArgumentException on a name that is already present.
			ScoreSystem.Clear();
			ScoreSystem scoreSys=new ScoreSystem("default");
			
			// With target 20 and max 15, the part scores (20 - turns) / 15, clamped to 0..1. Eight
			// turns gives 12/15 = 0.8, five or fewer gives 1, and twenty or more gives 0.
			ScorePart part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=15;
			part.targetvalue=20;
			scoreSys.Add(part,250);
			// A fresh ScorePart is needed for each entry, because Add stores the reference;
			// changing the previous object would also change the part already added.
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			//  1=Red Enemy (E S) , 2=Blue Enemy (E E)
			//With more Player inited, we can decide which player
			part.refPlayerId=0;
			part.refLabel=1;
			// Weights 250, 100 and 250 sum to 600, so each is scaled by 1000/600 ≈ 1.667, and
			// precision can add at most about 166.7.
			scoreSys.Add(part,100);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,250);
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("12destroyed");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.ObjectsDestroyedOverTarget;
			part.refPlayerId=0;
			// Target 0 and max 12 make each destroyed label-1 object worth 1/12, full at 12. With
			// weights 110 and 10 (factor 1000/120), twelve kills and 0.5 precision give 916.7 +
			// 41.7 ≈ 958.3.
			part.targetvalue=0;
			part.maxvalue=12;
			part.refLabel=1;
			scoreSys.Add(part,110);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,10);
			
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("25destroyed");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.ObjectsDestroyedOverTarget;
			part.refPlayerId=0;
			// The score is (destroyed - 25) / 25, so it stays 0 up to 25 objects destroyed and
			// reaches 1 at 50.
			part.targetvalue=25;
			part.maxvalue=25;
			part.refLabel=1;
			scoreSys.Add(part,900);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);
			
			ScoreSystem.AddScoreSystem(scoreSys);
			
			//3 to 12 turns fight
			
			scoreSys=new ScoreSystem("3to12turns");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			// Scores (12 - turns) / 9. Three turns or fewer gives 1, seven turns gives 5/9 ≈
			// 0.556, and twelve or more gives 0.
			part.maxvalue=9;
			part.targetvalue=12;
			scoreSys.Add(part,900);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);
			
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("1to15turns");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=15;
			// Target equal to max means the score falls linearly from 1 at zero turns to 0 at
			// fifteen turns.
			part.targetvalue=15;
			scoreSys.Add(part,800);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,100);
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("2to15turns");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=14;
			part.targetvalue=15;
			scoreSys.Add(part,800);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,100);
			
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("6to20turns");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=14;
			part.targetvalue=20;
			scoreSys.Add(part,800);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,100);
			
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("3to20turns");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=17;
			part.targetvalue=20;
			scoreSys.Add(part,800);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,100);
			
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("3to16turns");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=13;
			part.targetvalue=16;
			scoreSys.Add(part,800);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,100);
			
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("10to20turns20to40targets");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			// The score is 1 for ten turns or fewer and 0 at twenty or more.
			part.maxvalue=10;
			part.targetvalue=20;
			scoreSys.Add(part,300);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.ObjectsDestroyedOverTarget;
			part.refPlayerId=0;
			// The score is (destroyed - 20) / 40, which is 0 up to 20 objects and full at 60.
			part.targetvalue=20;
			part.maxvalue=40;
			part.refLabel=1;
			scoreSys.Add(part,600);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,100);
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("5to10turns12to20targets");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=5;
			part.targetvalue=10;
			scoreSys.Add(part,300);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.ObjectsDestroyedOverTarget;
			part.refPlayerId=0;
			part.targetvalue=12;
			part.maxvalue=20;
			part.refLabel=1;
			scoreSys.Add(part,600);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,100);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,100);
			ScoreSystem.AddScoreSystem(scoreSys);
			
			scoreSys=new ScoreSystem("20turnsBattle");
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.TurnsBeforTarget;
			part.maxvalue=16;
			part.targetvalue=20;
			// Weights 400, 200 and 300 sum to 900, so each is multiplied by 1000/900 ≈ 1.111.
			scoreSys.Add(part,400);		
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HitPrecision;
			part.refPlayerId=0;
			part.refLabel=1;
			scoreSys.Add(part,200);
			part=new ScorePart();
			part.ScorePartType=ScorePart.ScorePartTypes.HealthRemaining;
			part.refPlayerId=0;
			scoreSys.Add(part,300);
			ScoreSystem.AddScoreSystem(scoreSys);
		}
	}
	public class ScoreSystem
	{
		/// <summary>
		/// The target that the weight sum is scaled to; with every part returning 1, GetScore would
		/// reach this value before the cap.
		/// </summary>
		private double MaxScore=1000;
		private string Name=string.Empty;
		public ScoreSystem(string theName)
		{
			Name=theName;
		}
		private List<ScorePart> scoreParts=new List<ScorePart>();
		/// <summary>
		/// Shared by every instance and keyed by each system's Name; GenerateScoreSystems fills it.
		/// </summary>
		private static Dictionary<string,ScoreSystem> allScoreSystems=new Dictionary<string, ScoreSystem>();
		
		/// <summary>
		/// Clear this instance.
		/// </summary>
		public static void Clear()
		{
			allScoreSystems.Clear();
		}
		/// <summary>
		/// Adds the score system.
		/// </summary>
		/// <param name='scoreSys'>
		/// Score system.
		/// </param>
		public static void AddScoreSystem(ScoreSystem scoreSys)
		{
			// Dictionary.Add throws ArgumentException if a system with the same name is already
			// registered.
			allScoreSystems.Add(scoreSys.Name,scoreSys);
		}
		/// <summary>
		/// Gets the score system.
		/// </summary>
		/// <returns>
		/// The score system.
		/// </returns>
		/// <param name='name'>
		/// Name.
		/// </param>
		public static ScoreSystem GetScoreSystem(String name)
		{
			// Unknown names get the "default" system instead of an error, provided "default" has
			// been registered.
			if(allScoreSystems.ContainsKey(name))
				return allScoreSystems[name];
			else
				return allScoreSystems["default"];
		}
		
		/// <summary>
		/// Gets the score dependent on the game.
		/// </summary>
		/// <returns>
		/// The score.
		/// </returns>
		/// <param name='game'>
		/// Game.
		/// </param>
		public double GetScore(StarSystemModel system,GameModel game)
		{
			double weightFactor=1;
			//calculate sum of weights
			double weightsum=0;
			//First: calclate weight with max score
			foreach(ScorePart part in scoreParts)
			{
				weightsum+=part.weight;
			}
			// With no parts, weightsum is 0 and weightFactor becomes positive infinity, but the
			// second loop then adds nothing, so the result is 0.
			weightFactor=MaxScore/weightsum;
			//Second: Calculate score
			double totalScore=0;
			foreach(ScorePart part in scoreParts)
			{
				double tmpScore=part.GetScore(system,game);
				// Each part returns a value clamped to 0..1. With positive weights the sum
				// therefore stays within 0..MaxScore, and the parts' order does not matter.
				totalScore+=(tmpScore*part.weight)*weightFactor;
			}
			// A perfect result of exactly 1000 is reported as 999, so the value returned never
			// reaches 1000.
			if(totalScore>=1000)
			{
				totalScore=999;
			}
			
			return totalScore;
		}
		/// <summary>
		/// Add the specified part and weight.
		/// </summary>
		/// <param name='part'>
		/// Part.
		/// </param>
		/// <param name='weight'>
		/// Weight.
		/// </param>
		public void Add(ScorePart part, double weight)
		{
			// The weight passed here replaces the part's field default of 250, and this weight is
			// what GetScore reads.
			part.weight=weight;
			scoreParts.Add(part);
		}
	}
	
}
