/*
 * Keeps named lists of triggers in a dictionary that starts empty. GetGoalSet returns a list by
 * name and throws KeyNotFoundException for an unknown name.
 */
using System.Collections.Generic;

namespace CylaTro
{
    public class GoalSet
    {
        Dictionary<string, List<Trigger>> goalSets;

        public GoalSet()
        {
            this.goalSets = new Dictionary<string, List<Trigger>>();
        }

        List<Trigger> GetGoalSet(string name)
        {
            return this.goalSets[name];
        }

    }
}
