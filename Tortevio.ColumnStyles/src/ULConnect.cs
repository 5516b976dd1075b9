/*
 * Holds a static Hashtable that stays null until some code assigns it.
 */
using System.Collections;


internal class ULConnect{
		internal static Hashtable Cache = null; 
}
