using System;
using CylaTro;
namespace CylaTro
{
	/// <summary>
	/// One criterion of a score system; GetScore maps the game state to a fraction in the range 0
	/// to 1, which ScoreSystem then scales by the part's weight.
	/// </summary>
	public class ScorePart
	{
		public enum ScorePartTypes
		{
			HitsOverTarget , 
			KillsOverTarget ,
			ObjectsDestroyedOverTarget,
			TurnsBeforTarget,
			HitPrecision,
			HealthRemaining
		}
		
		public ScorePartTypes ScorePartType=ScorePartTypes.HealthRemaining;
		public double targetvalue;
		public double maxvalue;
		public int refLabel;
		public int refPlayerId;
		public double weight=250;
		
		/// <summary>
		/// Gets the score dependent on the game, range 0 and 1
		/// </summary>
		/// <returns>
		/// The score.
		/// </returns>
		/// <param name='game'>
		/// Game.
		/// </param>
		public double GetScore(StarSystemModel system,GameModel game)
		{
			double ret=0;
			
			if(ScorePartType==ScorePartTypes.TurnsBeforTarget)
			{
				//given turns are too much -> score falls
				double score=(targetvalue-game.TurnCount)/maxvalue;
				ret=score;
				if(ret<0)
					ret=0;
				if(ret>1)
					ret=1;
				return ret;
			}
			if(ScorePartType==ScorePartTypes.HitsOverTarget)
			{
				int numberOfHits=game.GetNumberOfHitsFromStats(refLabel,refPlayerId);
				//Too much shots aren't better
				double score=((double)numberOfHits-targetvalue)/maxvalue;
				ret=score;
				if(ret<0)
					ret=0;
				if(ret>1)
					ret=1;
				return ret;
				
			}
			if(ScorePartType==ScorePartTypes.KillsOverTarget)
			{
				int numberOfKills=game.GetNumberOfKillsFromStats(refLabel,refPlayerId);
				//Too much kills aren't better
				double score=((double)numberOfKills-targetvalue)/maxvalue;
				ret=score;
				if(ret<0)
					ret=0;
				if(ret>1)
					ret=1;
				return ret;
			}
			if(ScorePartType==ScorePartTypes.ObjectsDestroyedOverTarget)
			{
				int numberOfDestructions=game.GetNumberOfDeadByLabel(refLabel);
				//Too much kills aren't better
				double score=((double)numberOfDestructions-targetvalue)/maxvalue;
				ret=score;
				if(ret<0)
					ret=0;
				if(ret>1)
					ret=1;
				return ret;
			}
			if(ScorePartType==ScorePartTypes.HitPrecision)
			{
				double mypres=game.GetAverageAccuracyFromStats(refLabel,refPlayerId);
				// Accuracy can be NaN when there are no stats to average; treat that as zero
				// precision.
				if(Double.IsNaN(mypres))
				{
					mypres=0.0;
				}
				ret=mypres;
				if(ret<0)
					ret=0;
				if(ret>1)
					ret=1;
				return ret;
			}
			
			
			if(ScorePartType==ScorePartTypes.HealthRemaining)
			{
				//Average health
				//Its logical, that EDA could upgrade its ships in the finnish system, so
				//we assume that EDA always controls the same number of ships - the number
				//of ships that will be controlled in V2180 after the purchase phase			
				int edamaxships=0;
				Player edaplayer=null;
				foreach(Player player in game.Players)
				{
					if(player.Id==refPlayerId)
					{
						edamaxships=player.GetMaxNumberOfShips();
						edaplayer=player;
						
					}
				}
				if(edaplayer==null)
					return 0;
				double totalhealth=0;
				double maxhealth=0;
				foreach(ShipModel ship in edaplayer.Ships)
				{
					totalhealth+=ship.Health;
					maxhealth+=ship.MaxHealth;
				}
				// Scales the summed max health from the current fleet size to GetMaxNumberOfShips;
				// with 2 ships of max 100 and a max of 4 ships, maxhealth becomes 400, so lost
				// ships count as zero health.
				maxhealth*=(double)edamaxships/(double)edaplayer.Ships.Count;
				double healpercentage=(totalhealth/maxhealth);
				
				ret=healpercentage;
				
				if(ret<0)
					ret=0;
				if(ret>1)
					ret=1;
				return ret;
			}
			// Unknown part types contribute zero.
			return ret;
			
		}
	}
	
}
