/*
 * Debug output that writes straight to the console, with no switch to turn it off.
 */
using System;

namespace ValraTix.Util
{
    public class Common
    {
        public static void DEBUG(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
