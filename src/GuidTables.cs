/*
 * Declares three static Hashtable fields, each null until code assigns it.
 */
using System.Collections;


internal class GuidTables 
{
	internal static Hashtable byName;
	internal static Hashtable byGuid;
	internal static Hashtable extra;
}
