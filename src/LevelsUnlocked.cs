/*
 * Shared static state: recipe names paired with "true"/"false" unlock strings, and a level number.
 */
using UnityEngine.UI;
using UnityEngine;

public class LevelsUnlocked
{
    public static string[,] names = { {"Burger", "false"}, { "Waffle", "false" } };
    public static int currentLevel = 1;
}
