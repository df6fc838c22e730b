/*
 * One shared Random in a static field, null until assigned.
 */
namespace ParadigmCommon
{
    public class Rand
    {
        public static System.Random random;
    }
}
