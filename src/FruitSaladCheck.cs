/*
 * Holds one shared order-comparison string that Interaction writes and Serve reads.
 */
using UnityEngine;

public static class FruitSaladCheck
{
    static string fruits;

    public static void setFruits(string values){
        fruits = values;
    }

    public static string getFruits() {
        return fruits;
    }
}
