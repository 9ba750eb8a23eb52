/*
 * Holds an ordered list of end-of-turn game events, each pairing a trigger with an action. Named
 * lists live in the static AllEventSets dictionary, and GetEventSet wraps the stored list itself,
 * so every EventSet built for one name shares the same GameEvent objects. CheckForEndTurnEvents
 * tests events in list order, and per group only the first event that fires gets to act.
 * GetNotifications gathers text from the flagged events.
 */
using System;
using System.Collections.Generic;
namespace CylaTro
{
    public class EventSet
    {
        private List<GameEvent> endTurnGameEvents = new List<GameEvent>();

        public EventSet(List<GameEvent> endTurnEvents)
        {
            endTurnGameEvents = endTurnEvents;
        }

        public static Dictionary<string, List<GameEvent>> AllEventSets = new Dictionary<string, List<GameEvent>>();

        public static EventSet GetEventSet(String setName)
        {
            // Throws for an unknown name, which also covers the case where the dictionary has not
            // been filled yet.
            if (!AllEventSets.ContainsKey(setName))
            {
                throw new Exception("EventSet not found: [" + setName + "]");
            }

            return new EventSet(AllEventSets[setName]);
        }

        public void CheckForEndTurnEvents(StarSystemModel system, GameModel game)
        {
            List<int> skipGroups = new List<int>();
            
            foreach (GameEvent ev in endTurnGameEvents)
            {
                // Group -1 is never skipped, so every ungrouped event is tested. For any other
                // group, the first event that fires blocks the later events of that group for the
                // rest of this pass. Each action runs before the next trigger is tested, so later
                // triggers see its effects.
                if (skipGroups.Contains(ev.groupId) && ev.groupId != -1)
                {
                    continue;
                }

                bool triggered = ev.CheckGameEvent(system, game);
                if (triggered)
                {
                    skipGroups.Add(ev.groupId);
                }
            }
        }

        public string GetNotifications(StarSystemModel system, GameModel game) 
        {
            string notifications = String.Empty;

            int n = 0;
            // Text comes from every flagged event, whether or not it fired this turn. Two flagged
            // events give "A\r\nB", and none gives an empty string.
            foreach (GameEvent ev in endTurnGameEvents)
            {
                if (ev.HasPublicNotification)
                {
                    if (n == 0)
                    {
                        notifications += ev.GetNotification(system, game);
                    }
                    else
                    {
                        notifications += "\r\n";
                        notifications += ev.GetNotification(system, game);
                    }

                    n++;
                }
            }

            return notifications;
        }

        public class GameEvent
        {
            public String Name = String.Empty;
            public Trigger trigger;
            public GameAction action;
            public bool HasPublicNotification = false;
            public int groupId = -1;

            public GameEvent() { }

            public string GetNotification(StarSystemModel system, GameModel game)
            {
                if (!HasPublicNotification)
                {
                    return null;
                }
                return trigger.GetPublicNotification(system, game);
            }

            public bool CheckGameEvent(StarSystemModel system, GameModel game) 
            {
                // The action runs only when the trigger fires, and the returned value tells
                // CheckForEndTurnEvents whether to block this event's group.
                bool triggerFired = trigger.TestTrigger(system, game);

                if (triggerFired)
                {
                    action.DoAction(system, game);
                }

                return triggerFired;
            }

        }
    }
}
