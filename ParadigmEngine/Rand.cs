/*
 * Random-number helpers built on one System.Random held in a static field and shared by every
 * caller.
 */
using Microsoft.Xna.Framework;
using System;
using System.Text;

namespace ParadigmEngine
{
    public class Rand
    {
        public static System.Random random = new System.Random();

        /// <summary>
        /// NextDouble is in [0, 1), so the result runs from fMin up to but not including fMax; for
        /// (-0.2, 0.2), u = 0.75 gives 0.1.
        /// </summary>
        public static float GetRandomFloat(float fMin, float fMax) {
            return (float)random.NextDouble() * (fMax - fMin) + fMin;
        }

        public static double GetRandomDouble(double dMin, double dMax) {
            return random.NextDouble() * (dMax - dMin) + dMin;
        }

        public static Vector2 GetRandomVector2(float xMin, float xMax, float yMin, float yMax)
        {
            return new Vector2(GetRandomFloat(xMin, xMax), GetRandomFloat(yMin, yMax));
        }
        /// <summary>
        /// The upper bound is exclusive: (0, 4) returns 0 to 3. If iMax is less than iMin,
        /// Random.Next throws ArgumentOutOfRangeException.
        /// </summary>
        public static int GetRandomInt(int iMin, int iMax)
        {
            return random.Next(iMax - iMin) + iMin;
        }

        /// <summary>
        /// Generates a random string with the given length
        /// </summary>
        /// <param name="size">Size of the string</param>
        /// <param name="lowerCase">If true, generate lowercase string</param>
        /// <returns>Random string</returns>
        public static string RandomString(int size, bool lowerCase)
        {
            var builder = new StringBuilder();
            for (var i = 0; i < size; i++)
            {
                // 65 plus floor(26u) gives codes 65 to 90, the capital letters A to Z; lowerCase
                // converts them afterwards.
                var ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }
    }
}
