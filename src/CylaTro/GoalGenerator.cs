/*
 * Static class holding a parameterless GenerateGoals method for goal setup.
 */
namespace CylaTro
{
    public static class GoalGenerator
    {
        public static void GenerateGoals()
        {
        }

    }
}
