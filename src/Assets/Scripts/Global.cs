/*
 * Static state shared across scenes: which of the four bosses are beaten, and the boss currently
 * being fought, where -1 means none.
 */
using UnityEngine;

public class Global
{
    public static bool[] defeatedBosses = new bool[4];
    public static int currentBoss = -1;
}
