/*
 * Holds one end-of-game decision as an ActionTypes value. DoAction dispatches it to the matching
 * GameModel call, and DoNothing matches no case, so it has no effect.
 */
namespace CylaTro {
	public class GameAction {
		
		public enum ActionTypes { EndGameWinner, EndGameDraw, NoHumansLeft, DoNothing, EndGameLoss };

		public GameAction(ActionTypes actionType) {
			ActionType = actionType;
		}

		public ActionTypes ActionType = ActionTypes.DoNothing;
		
		public void DoAction(StarSystemModel system, GameModel game) {
			switch (ActionType) {
				case ActionTypes.EndGameWinner:
					EndGameWinner(system, game);
					break;
				case ActionTypes.EndGameDraw:
					EndGameDraw(system, game);
					break;
				case ActionTypes.NoHumansLeft:
					NoHumansLeft(system, game);
					break;
				case ActionTypes.EndGameLoss:
					EndGameLoss(system, game);
					break;
			}
		}
		
		/// <summary>
		/// The winner is the last alive player in Players order; if none is alive, null is passed
		/// to WeHaveAWinner.
		/// </summary>
		public void EndGameWinner(StarSystemModel system, GameModel game) {
			Player winner = null;
			foreach (Player pl in game.Players) {
				if (pl.IsAlive()) {
					winner = pl;
				}
			}
			game.WeHaveAWinner(winner);
		}
		
		public void EndGameDraw(StarSystemModel system, GameModel game) {
			game.WeHaveADraw();
		}

		public void EndGameLoss(StarSystemModel system, GameModel game) {
			game.GameLost();
		}

		public void NoHumansLeft(StarSystemModel system, GameModel game) {
			game.NoHumansLeft();
		}
	}
}
