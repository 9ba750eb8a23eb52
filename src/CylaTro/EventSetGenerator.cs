/*
 * Builds the fixed catalogue of named end-turn event lists and stores it in EventSet.AllEventSets,
 * replacing any dictionary built before. Each block creates a fresh list, appends GameEvent
 * objects whose trigger, action, group and notification flag are set by hand, and registers the
 * list under a name with Dictionary.Add. List order is the order in which
 * EventSet.CheckForEndTurnEvents tests the events. Nearly every event here is in group 1, so the
 * first one to fire in a pass suppresses all later group-1 events in that pass. This method must
 * run before EventSet.GetEventSet is asked for any of these names.
 */
using System.Collections.Generic;

namespace CylaTro
{
    public static class EventSetGenerator
    {
        /*
         "Draw - no teams left" - (EndTurnTrigger: TeamsLeft, 0, 0), DoAction: EndGameDraw
         "Winner" - (EndTurnTrigger: TeamsLeft, 1, 0), DoAction: EndGameWinner
         "Draw - no turns left" - (EndTurnTrigger: TurnsElapsed, 10), DoAction: EndGameDraw
         "No humans left" - (EndTurnTrigger: HumansLeft, 0, 0), DoAction: NoHumansLeft
         */
        public static void GenerateEventSets()
        {
            // Replacing the dictionary means a repeated call starts from empty, whereas adding the
            // same names to the old dictionary would make Dictionary.Add throw on a duplicate key.
            // EventSets built earlier keep working because each one holds its own list reference.
            EventSet.AllEventSets = new Dictionary<string, List<EventSet.GameEvent>>();

            // default
            List<EventSet.GameEvent> newSetList = new List<EventSet.GameEvent>();
            // The default set has four group-1 events and none of them is flagged for
            // notification, so GetNotifications returns an empty string for it. Because all four
            // share group 1, at most one of their actions runs per pass, and list order decides
            // which one.
            EventSet.GameEvent newSetEvent = new EventSet.GameEvent();

            newSetEvent.Name = "Draw - no teams left";
            // The two TeamsLeft events differ only in their first number: 0 for the draw and 1 for
            // the winner. The draw comes first in the list, so it is tested first.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TeamsLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameDraw);
            // The group has to be set explicitly. Left at -1, the event would never be skipped and
            // could act in the same pass as another outcome event.
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Winner";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TeamsLeft, 1, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Draw - no turns left";
            // This event is tested after both TeamsLeft events, so if either of them fired this
            // pass, the turn-limit draw is skipped even when its own condition holds.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 10, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameDraw);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            // The no-humans check is last in this set, so any earlier group-1 event that fires in
            // the same pass takes precedence over it.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.NoHumansLeft);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            // Names must stay distinct across all the blocks below, because Add throws on a
            // duplicate key.
            EventSet.AllEventSets.Add("default", newSetList);

            // TEST1
            //
            newSetList = new List<EventSet.GameEvent>();
            // TEST1 puts its win condition first and its no-humans loss last, the reverse of most
            // later sets. In a pass where both triggers hold, the winner action runs and the loss
            // is skipped.
            newSetEvent = new EventSet.GameEvent();

            newSetEvent.Name = "Hit the targets";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 20, 1);
            // TargetsDesc and ActionDesc are text attached to the trigger. In this method they are
            // set only on triggers that count objects.
            newSetEvent.trigger.TargetsDesc = "practice targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            // Two of the three TEST1 events are flagged, so its notification text joins two lines.
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            // Unlike in the default set, reaching this turn trigger here calls EndGameLoss rather
            // than EndGameDraw.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 10, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("TEST1", newSetList);

            // Min3Targets15Turns
            //
            newSetList = new List<EventSet.GameEvent>();

            // From this set on, every list puts the no-humans loss first, so when it fires it
            // pre-empts every group-1 win or loss that follows in the same pass.
            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Hit the targets";
            // The plain ObjectsDestroyed win is tested before the combined turn-and-objects win,
            // so reaching its count stops the group-1 checks early.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 3, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            // This combined trigger takes three numbers. Its first number, 14, matches the
            // TurnsElapsed loss below, and since it comes earlier in the list it is tested first,
            // so when it fires the loss with the same number is skipped. It is the only flagged
            // event in the set, so it alone supplies the notification text.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 14, 3, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            // The loss at 14 acts only if no earlier group-1 event fired in the same pass.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 14, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min3Targets15Turns", newSetList);

            // Min3Targets12Turns
            //
            newSetList = new List<EventSet.GameEvent>();

            // Same layout as the set above, with 11 in place of 14 on both turn-based triggers and
            // the object counts left at 3.
            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Hit the targets";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 3, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            // Shares its first number, 11, with the loss that follows, and is tested before it.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 11, 3, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 11, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min3Targets12Turns", newSetList);


            // Min20Targets20Turns
            //
            newSetList = new List<EventSet.GameEvent>();

            // Same four-event layout as above, with 40 for the plain destroy win, 20 as the
            // combined win's middle number and 19 on both turn-based triggers.
            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Hit the targets";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 40, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            // Because it comes first, this combined win at 19 takes precedence over the loss at 19
            // whenever both would fire in one pass.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 19, 20, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 19, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min20Targets20Turns", newSetList);


            // Min3plus1Targets16Turns: 3 hits by turn 15 win; the crystal is the plus 1.
            //
            newSetList = new List<EventSet.GameEvent>();

            // This set adds a fifth event, in group 2, between the combined win and the loss. Its
            // position among the group-1 events does not matter to it, because skipping works per
            // group.
            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Hit the targets";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 3, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 15, 3, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            // ActionDesc here is "destroyed", while the plain destroy win above uses "hit". Only
            // this event and the group-2 event below are flagged, so the set's notification text
            // has two lines.
            newSetEvent.trigger.ActionDesc = "destroyed";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Notify";
            // This ObjectsDestroyed trigger takes three numbers rather than two, and its action is
            // DoNothing. Firing only adds group 2 to the skip list, which neither blocks nor is
            // blocked by the group-1 outcome events. Its flag gives the set its second
            // notification line.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 1, 1, 2);
            newSetEvent.trigger.TargetsDesc = "crystals";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.DoNothing);
            newSetEvent.groupId = 2;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            // The loss at 15 shares its number with the combined win above, which is tested first.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 15, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min3plus1Targets16Turns", newSetList);


            // Registered below as Min3Targets20Turns. It uses an OrFewerObjectsLeft win with the
            // numbers 0 and 1 instead of an ObjectsDestroyed win, and it has 19 on both turn-based
            // triggers.
            newSetList = new List<EventSet.GameEvent>();

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Objects left";
            // The OrFewerObjectsLeft win is tested before the combined win, so if it fires, both
            // the combined win and the loss are skipped for that pass.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.OrFewerObjectsLeft, 0, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "remain";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 19, 3, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 19, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min3Targets20Turns", newSetList);

            // Registered below as Min4Targets12Turns. It has the same layout as the previous set,
            // with 11 on the turn-based triggers and 4 as the combined win's middle number.
            newSetList = new List<EventSet.GameEvent>();

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Objects left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.OrFewerObjectsLeft, 0, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "remain";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            // Only this combined win is flagged in the set, so the notification text is a single
            // line.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 11, 4, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 11, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min4Targets12Turns", newSetList);

            // Registered below as Min6Targets12Turns. It differs from Min4Targets12Turns only in
            // the combined win's middle number, which is 6 instead of 4.
            newSetList = new List<EventSet.GameEvent>();

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Objects left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.OrFewerObjectsLeft, 0, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "remain";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 11, 6, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 11, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min6Targets12Turns", newSetList);


            // Registered below as Min25Targets10Turns. It goes back to an ObjectsDestroyed win
            // with a count of 50, puts 10 on both turn-based triggers and uses 25 as the combined
            // win's middle number.
            newSetList = new List<EventSet.GameEvent>();

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Hit the targets";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 50, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            // Shares 10 with the loss below and is tested first, so it takes precedence when both
            // hold in the same pass.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 10, 25, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 10, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min25Targets10Turns", newSetList);

            // Registered below as Min12of20Targets10Turns. It has the same layout as the previous
            // set, with 20 for the plain destroy win and 12 as the combined win's middle number.
            newSetList = new List<EventSet.GameEvent>();

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Hit the targets";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 20, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 10, 12, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 10, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Min12of20Targets10Turns", newSetList);


            // Destroy2Targets20turns
            //
            newSetList = new List<EventSet.GameEvent>();

            // This set has three group-1 events: the no-humans loss, a destroy win with count 2
            // and a TurnsElapsed loss at 20. It has no combined win and no flagged event, so its
            // notification text is empty.
            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Hit the targets";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.ObjectsDestroyed, 2, 1);
            // The descriptive text here is "enemies" and "destroyed" instead of "targets" and
            // "hit".
            newSetEvent.trigger.TargetsDesc = "enemies";
            newSetEvent.trigger.ActionDesc = "destroyed";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 20, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            EventSet.AllEventSets.Add("Destroy2Targets20turns", newSetList);


            // Min2Targets2Turns
            //
            newSetList = new List<EventSet.GameEvent>();

            // Same layout as Min4Targets12Turns with the turn and count values set to 2: the
            // combined win takes 2, 2, 1 and the loss takes 2.
            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "No humans left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.HumansLeft, 0, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Objects left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.OrFewerObjectsLeft, 0, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "remain";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Win - no turns left and objects destroyed";
            // With both turn-based triggers at 2, this combined win is tested first, so in a pass
            // where it holds, the loss at 2 is skipped.
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsedObjectsDestroyed, 2, 2, 1);
            newSetEvent.trigger.TargetsDesc = "targets";
            newSetEvent.trigger.ActionDesc = "hit";
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameWinner);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = true;
            newSetList.Add(newSetEvent);

            newSetEvent = new EventSet.GameEvent();
            newSetEvent.Name = "Loss - no turns left";
            newSetEvent.trigger = new Trigger(Trigger.TriggerTypes.TurnsElapsed, 2, 0);
            newSetEvent.action = new GameAction(GameAction.ActionTypes.EndGameLoss);
            newSetEvent.groupId = 1;
            newSetEvent.HasPublicNotification = false;
            newSetList.Add(newSetEvent);

            // Last set registered. Adding another set means building a new list the same way and
            // adding it under a name not yet used.
            EventSet.AllEventSets.Add("Min2Targets2Turns", newSetList);
        }
    }
}
