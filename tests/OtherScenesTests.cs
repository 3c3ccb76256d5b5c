/*
 * Covers the burger scene, the score and skill-tree scenes, the prototype scene and the bowl's
 * capacity rule, either through Play or by calling the scene's objects directly. LoadBurgerKitchen
 * finds the ordered dish from where the shown order text sits in the player's displayNames. That
 * index picks both the storage row and the expected points in dishesScore. GameInfo.score is
 * static, so the burger tests compare against the score read just after loading.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 14 to 17 of DESIGN.md, and the bowl's rules.
public class OtherScenesTests
{
    [Fact]
    public void TheBurgerKitchenCooksPlatesAndServesTheOrderThenEndsAfter300Seconds()
    {
        ObjectMoving moving = LoadBurgerKitchen(out int order);
        int score = GameInfo.score;
        // The first storage item goes into the oven, and a dish from dishes is set on Table3.
        // After 10 s the cooked item goes onto that dish, which makes a BurgerPlate.
        Play.Stand("Storage");
        Play.Tap(KeyCode.Space);
        Play.Stand("oven");
        Play.Tap(KeyCode.Space);
        Play.Stand("dishes");
        Play.Tap(KeyCode.Space);
        Play.Stand("Table3");
        Play.Tap(KeyCode.Space);
        Play.Stand("oven");
        Play.Frames(10);
        Play.Tap(KeyCode.Space);
        Play.Stand("Table3");
        Play.Tap(KeyCode.Space);
        Assert.Equal("BurgerPlate", Play.Find("BurgerPlate").name);
        // Orders past index 1 need one more item: holding Space at storage and tapping DownArrow
        // order - 1 times selects that row, so order 3 taps twice.
        if (order > 1)
        {
            Play.Tap(KeyCode.Space);
            Play.Stand("Storage");
            Play.Key(KeyCode.Space, true);
            for (int i = 1; i < order; i++)
            {
                Play.Tap(KeyCode.DownArrow);
            }
            Play.Key(KeyCode.Space, false);
            Play.Stand("Table3");
            Play.Tap(KeyCode.Space);
        }
        Play.Stand("checkout");
        Play.Tap(KeyCode.Space);
        // The 10 s in the oven passes the 7 s bonus window, so only dishesScore[order] is added.
        Assert.Equal(score + moving.dishesScore[order], GameInfo.score);
        // After 300 s the kitchen gives way to the score scene, whose ScoreText is then found.
        Play.Frames(300);
        Assert.NotNull(Play.Find("ScoreText"));
    }

    // Within 7 s of the order a dish scores one more; a dish not ordered costs one.
    [Fact]
    public void TheCheckoutGivesABonusInSevenSecondsAndAPenaltyForADishNotOrdered()
    {
        ObjectMoving moving = LoadBurgerKitchen(out int order);
        int score = GameInfo.score;
        // Served at once, well within 7 s, the ordered dish scores dishesScore[order] + 1. Then
        // serveDishes[0] goes in as a dish not ordered and takes one point back.
        Serve(moving.serveDishes[order]);
        Assert.Equal(score + moving.dishesScore[order] + 1, GameInfo.score);
        Serve(moving.serveDishes[0]);
        Assert.Equal(score + moving.dishesScore[order], GameInfo.score);
    }

    static ObjectMoving LoadBurgerKitchen(out int order)
    {
        Play.Load("BurgerScene");
        ObjectMoving moving = Play.Find<ObjectMoving>("Player");
        order = System.Array.IndexOf(moving.displayNames, moving.orderText.text);
        return moving;
    }

    static void Serve(GameObject dish)
    {
        Play.Stand("Table1");
        // A copy of the dish goes 1 unit above Table1 and gets the prefab's name, since Unity
        // names copies with a (Clone) suffix. One frame runs before Space picks it up.
        Object.Instantiate(dish, Play.Find("Table1").transform.position + new Vector3(0, 1, 0), new Quaternion()).name = dish.name;
        Engine.Frame();
        Play.Tap(KeyCode.Space);
        Play.Stand("checkout");
        Play.Tap(KeyCode.Space);
    }

    [Fact]
    public void TheScoreSceneShowsTheFinalScore()
    {
        // The score is set before the load so the scene shows it.
        GameInfo.score = 7;
        Play.Load("ScoreScene");
        Assert.Equal("Final score: 7", Play.Find<Text>("ScoreText").text);
    }

    [Fact]
    public void TheFirstSkillButtonUnlocksItsRecipe()
    {
        Play.Load("SkillTree");
        Play.Find<Button>("Waffle").onClick.Invoke();
        // The flags are strings; only the Waffle entry at [1, 1] turns "true", and [0, 1] stays
        // "false".
        Assert.Equal("true", LevelsUnlocked.names[1, 1]);
        Assert.Equal("false", LevelsUnlocked.names[0, 1]);
    }

    [Fact]
    public void ThePrototypePlayerSetsTheItemOnTheTableAndTheArrowsMoveTheBasket()
    {
        Play.Load("Prototype");
        Play.Hold(KeyCode.A, 1);
        Play.Tap(KeyCode.Space);
        Play.Hold(KeyCode.D, 2);
        Play.Tap(KeyCode.Space);
        // After A for 1 s then Space, and D for 2 s then Space, the item must rest on the table at
        // exactly (3, 1, 0).
        Assert.Equal(new Vector3(3, 1, 0), Play.Find("Item").transform.position);
        Play.Hold(KeyCode.UpArrow, 0.2f);
        // UpArrow for 0.2 s raises the basket 11 steps of 0.05 from 4.5, to 5.05.
        Assert.Equal(4.5f + 11 * 0.05f, Play.Find("FryingBasket").transform.localPosition.y, 3);
    }

    // A bowl holds five items at most and ignores names that are not on its list.
    [Fact]
    public void ABowlHoldsFiveOfTheItemsOnItsList()
    {
        // getCount gives -1 for a name the bowl does not track, and the sixth Pear is dropped.
        Interaction.foodStorage bowl = new Interaction.foodStorage(new GameObject("MixingBowl"), "FruitSalad");
        for (int i = 0; i < 6; i++)
        {
            bowl.addItem("Pear");
        }
        bowl.addItem("Potato");
        Assert.Equal(5, bowl.getCount("Pear"));
        Assert.Equal(-1, bowl.getCount("Potato"));
    }
}
