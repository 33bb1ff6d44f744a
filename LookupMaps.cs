/*
 * Holds three static string-to-integer maps shared across the program; none is created here, so
 * each starts null.
 */
using System.Collections.Generic;
using iNotepad.Resource;
using iNotepad.Common;
using System.Windows.Forms;
using System.Timers;



internal class LookupMaps
{
    internal static Dictionary<string, int> FirstMap;

    internal static Dictionary<string, int> SecondMap;

    internal static Dictionary<string, int> ThirdMap;

}
