/*
 * Small integer helpers: conversion to an uppercase hexadecimal string, the larger or smaller of
 * two values, and division that rounds a positive remainder up. ConvertToHex fills a shared
 * 1-based digit table on first use. It then recurses on the quotient, so higher digits are
 * appended before lower ones.
 */
using Fusion.Scripting;

namespace Zensania
{
    namespace Reports
    {
        namespace Universal
        {
            public static class TInteger
            {

                #region Private global variables

                private static FusionSystem kSystem = new FusionSystem();

                /// <summary>
                /// Digit table with positions 1..16 holding the digits for values 0..15; it is
                /// public and static, so all calls share it, and hexDigitsInitialised ensures it is
                /// filled only once.
                /// </summary>
                public static LegacyArray<string> hexDigits = new LegacyArray<string>();
                public static bool hexDigitsInitialised = false;

                #endregion


                /// <summary>
                /// ConvertToHex: 
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARhexString"></param>
                /// <returns></returns>
                public static bool ConvertToHex(int _object, ref string VARhexString)
                {

                    int base16 = 16;

                    if (!hexDigitsInitialised)
                    {
                        hexDigits.AddItem("0");
                        hexDigits.AddItem("1");
                        hexDigits.AddItem("2");
                        hexDigits.AddItem("3");
                        hexDigits.AddItem("4");
                        hexDigits.AddItem("5");
                        hexDigits.AddItem("6");
                        hexDigits.AddItem("7");
                        hexDigits.AddItem("8");
                        hexDigits.AddItem("9");
                        hexDigits.AddItem("A");
                        hexDigits.AddItem("B");
                        hexDigits.AddItem("C");
                        hexDigits.AddItem("D");
                        hexDigits.AddItem("E");
                        hexDigits.AddItem("F");
                        hexDigitsInitialised = true;
                    }

                    // Recursing on the quotient before appending the remainder puts the most
                    // significant digit first. For 255 the quotient is 15 and the remainder 15;
                    // the call for 15 appends F, then this call appends F, giving FF.
                    int quotient = (int)(_object / base16);
                    int remainder = (int)(_object % base16);

                    if (quotient > 0)
                    {
                        ConvertToHex(quotient, ref VARhexString);
                    }
                    // The +1 turns remainders 0..15 into table positions 1..16, which holds only
                    // for non-negative input. Digits are added after VARhexString's existing text,
                    // so callers start from an empty string; an input of 0 yields "0".
                    VARhexString = VARhexString + hexDigits[remainder + 1];

                    // Always true; the result is delivered through VARhexString.
                    return true;
                }

                /// <summary>
                /// Greatest:
                /// Takes 2 numbers and returns the larger
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="comparisonInt"></param>
                /// <returns></returns>
                public static int Greatest(int _object, int comparisonInt)
                {
                    int result = _object;

                    // When the two values are equal, _object is returned.
                    if (comparisonInt > result)
                    {
                        result = comparisonInt;
                    }
                    return result;
                }

                /// <summary>
                /// Least:
                /// Takes 2 numbers and returns the smaller
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="comparisonInt"></param>
                /// <returns></returns>
                public static int Least(int _object, int comparisonInt)
                {
                    int result = _object;

                    // When the two values are equal, _object is returned.
                    if (comparisonInt < result)
                    {
                        result = (int)comparisonInt;
                    }
                    return result;
                }

                /// <summary>
                /// RoundSupDividedBy:
                /// divides the Integer by the argument and rounds
                /// any positive fraction (remainder) up.
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="numOfDiv"></param>
                /// <returns></returns>
                public static int RoundSupDividedBy(int _object, int numOfDiv)
                {
                    // A zero or negative divisor returns 1 without dividing, which also avoids a
                    // division by zero.
                    int result = 1;
                    if (numOfDiv > 0)
                    {
                        result = (int)(_object / numOfDiv);
                        // For 7 by 2 the quotient is 3 with remainder 1, giving 4, while 6 by 2
                        // gives exactly 3. C# truncates toward zero and a negative remainder is
                        // not positive, so -7 by 2 stays -3.
                        if ((_object % numOfDiv) > 0)
                        {
                            result++;
                        }
                    }
                    return result;
                }

            }
        }
    }
}
