using UnityEngine;

/// <summary>
/// Static state shared between stations and Interaction; flags are set by one script and cleared by
/// the one that acts on them.
/// </summary>
public class Scoreboard
{
    // the game object that the player is currently holding on to
    public static GameObject playerObject;
    // hands an item from a cooking station over to the player
    public static bool movingOven;
    // ingredients for the dishes in the game
    public static GameObject[] ingredients;
    // cooked ingredients for the dishes in the game
    public static GameObject[] cookedIngredients;
    // destroy an object
    public static bool destroyItem;
    /// <summary>
    /// Not read by any script.
    /// </summary>
    public static bool canTakeItem;
    // number of points
    public static int points;
    // names of all the dishes in the game
    public static string[] dishes;
    // clears the object the player is holding
    public static bool setObjectNull;
    public static bool canAddItem;
    // Resets a fruit salad bowl
    public static GameObject resetBowl;
}
