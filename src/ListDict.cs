/*
 * Gives a list of string-to-object dictionaries its own type name, adding no members.
 */
using System.Collections.Generic;

public class ListDict : List<Dictionary<string, object>>
{
}
