/*
 * Reduces a string to its digits and dots after trimming it; for example " 12/3.5a " gives
 * "123.5".
 */
using System;

namespace CommonHelper.SingleClass
{
    public class CharDeal
    {
        public static string OnlyNumber(string text)
        {
            string temp = "";

            // A null text throws NullReferenceException here.
            string tempText = text.Trim();
            // Each kept character builds a new string by concatenation.
            foreach (char Char in tempText)
            {
                switch (Char)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case '.':
                        temp = temp + Char;
                        break;
                    // '/' is skipped just like every other character that is not a digit or a dot.
                    case '/':
                        continue;
                    default:
                        continue;
                }
            }



            return temp;
        }




    }
}
