/*
 * Defines five ways to compare two integers and a helper that applies one, so a condition can keep
 * its comparison as a field, as the turn and unit count conditions do with compareMethod and
 * checkType.
 */
namespace NowhereProphet
{
    public enum CompareMethod
    {
        EqualTo,
        GreaterThan,
        GreaterOrEqualTo,
        LessThan,
        LessOrEqualTo
    }

    public static class CompareHelper
    {
        /// <summary>
        /// Compares value with target: Compare(3, 2, GreaterThan) is true.
        /// </summary>
        public static bool Compare(int value, int target, CompareMethod method)
        {
            switch (method)
            {
                case CompareMethod.EqualTo:
                    return (value == target);

                case CompareMethod.GreaterThan:
                    return (value > target);

                case CompareMethod.GreaterOrEqualTo:
                    return (value >= target);

                case CompareMethod.LessThan:
                    return (value < target);

                case CompareMethod.LessOrEqualTo:
                    return (value <= target);
            }

            // Reached only for a value outside the five named members, such as an integer cast to
            // CompareMethod, which compares as false.
            return false;
        }
    }
}
