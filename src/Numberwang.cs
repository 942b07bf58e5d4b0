/*
 * Shortens counts for display: values up to 999 print as they are, larger ones become a whole
 * number of thousands, millions, billions, trillions or 'a' units, rounded down.
 */
using System;
/// <summary>
/// Numberwang! Let's play Numberwang!
/// </summary>
internal class Numberwang
{
    internal static string FormatLong(long unformattedNumber, bool roundUp=false)
    {

        // Example: 1500 goes to FormatNumber, 1500 / 1000.0 = 1.5 floors to 1, giving "1K"; 999
        // prints as "999".
        return (unformattedNumber > 999) ?
            string.Format("{0}", FormatNumber(unformattedNumber, roundUp)) :
            string.Format("{0}",unformattedNumber.ToString());


    }

    private static string FormatNumber(long number, bool roundUp)
    {
        // Tested from the largest unit down, so 2,345,678 fails the first three tests and gives
        // floor(2.345678) = 2, "2M".
        if (number >= 1000000000000000)
        {
            return (Math.Floor(number / 1000000000000000.0)).ToString() + "a";
        }
        else if (number >= 1000000000000)
        {
            return (Math.Floor(number / 1000000000000.0)).ToString() + "T";
        }
        else if (number >= 1000000000)
        {
            return (Math.Floor(number / 1000000000.0)).ToString() + "B";
        }
        else if (number >= 1000000)
        {
            return  (Math.Floor(number / 1000000.0)).ToString() + "M";
        }
        else if (number >= 1000)
        {
            return (Math.Floor(number / 1000.0)).ToString() + "K";
        }
        
            return number.ToString();
    }
}
