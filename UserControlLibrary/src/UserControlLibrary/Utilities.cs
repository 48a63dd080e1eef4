/*
 * Returns the signed power of ten at the scale of a number's leading digit.
 */
using System;

namespace UserControlLibrary
{
    public class Utilities
    {
        #region Class Definition

        public static float MostSignificantDigit(float Value)
        {
            float check = 1;
            float toCheck = Math.Abs(Value);
            float sign = Math.Sign(Value);
            // 345 gives check 1000, so the result is 100. -345 gives -100. 0.05 gives about 0.01.
            // 1 gives 1.
            if (toCheck > 1)
            {
                while (check <= toCheck)
                {
                    check *= 10;
                }
                return sign * check / 10;
            }
            else
                while (check > toCheck)
                {
                    check /= 10;
                }
            return sign * check;
        }

        #endregion
    }
}
