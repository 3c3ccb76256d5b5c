/*
 * Drives the waffle kitchen and its start menu through Play, which presses keys, runs frames and
 * moves the player beside named stations, and then checks what the player holds, where objects
 * stand and what the order and score texts show. Each test begins by loading a scene, so scene
 * objects do not carry over between tests. Static values such as Scoreboard.points do carry over,
 * so the scoring test compares before and after. The Plate helper builds a plate with two baked
 * items on Table3, which the plate tests then use.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Jobs 1 to 13 of DESIGN.md, in the kitchen and its start menu.
public class KitchenTests
{
    /// <summary>
    /// These are the names in storage-menu order, so a name's index is the number of DownArrow taps
    /// that Take needs. Rows 8, 9 and 10 lie past this list and come out as the waffle, bacon and
    /// potato items.
    /// </summary>
    static readonly string[] Rows = { "Strawberry", "Blueberry", "Pineapple", "Watermelon", "Pear", "Dough", "Chocolate", "Nuts" };

    [Fact]
    public void AnyKeyOnTheStartMenuLoadsTheKitchen()
    {
        Play.Load("Startmenu");
        // Space stands in for any key; the Serve object exists only once the kitchen has loaded.
        Play.Tap(KeyCode.Space);
        Assert.NotNull(Play.Find("Serve"));
    }

    [Fact]
    public void ThePlayerWalksAndSprintsAtDoubleSpeedForHalfASecond()
    {
        Play.Load(Play.Kitchen);
        Transform player = Play.Find("Player").transform;
        // The player starts at x = 0, so one second on D must reach 3.06, which is 51 steps of
        // 0.06.
        Play.Hold(KeyCode.D, 1);
        Assert.Equal(3.06f, player.position.x, 3);
        Play.Key(KeyCode.LeftShift, true);
        Play.Hold(KeyCode.UpArrow, 1);
        Play.Key(KeyCode.LeftShift, false);
        // The expected z is the 3.06 of a plain second plus 25 extra steps of 0.06 for the half
        // second (25 frames of 0.02 s) at double speed. The range allows one step either way, from
        // 4.50 to 4.62.
        Assert.InRange(player.position.z, 3.06f + 24 * 0.06f, 3.06f + 26 * 0.06f);
    }

    [Fact]
    public void TheCameraShowsTheRoomThePlayerStandsIn()
    {
        Play.Load(Play.Kitchen);
        Play.Stand("Storage");
        // Vector3 equality is exact here, so the camera must sit on the view's position, not just
        // near it.
        Assert.Equal(Play.Find("StorageView").transform.position, Play.Find("Main Camera").transform.position);
        Play.Stand("Oven");
        Assert.Equal(Play.Find("KitchenView").transform.position, Play.Find("Main Camera").transform.position);
    }

    [Fact]
    public void TheStorageMenuHandsOverTheIngredientThePointerIsOn()
    {
        Play.Load(Play.Kitchen);
        // Row 2 is Pineapple, and the held item is the ingredient name with an F added.
        Play.Take(2);
        Assert.Equal("PineappleF", Play.Held);
        // Releasing Space hands the item over and closes the menu.
        Assert.Null(Play.Find("StorageMenu"));
    }

    [Fact]
    public void ItemsArePutOnFreeTablesAndTheGarbageDestroysThemButEmptiesABowl()
    {
        Play.Load(Play.Kitchen);
        Play.Take(0);
        Play.Stand("Table1");
        // The first Space drops the strawberry into the bowl on Table1, and the second picks up
        // the bowl, named MixingBowl1 at level 1.
        Play.Tap(KeyCode.Space);
        Play.Tap(KeyCode.Space);
        Assert.Equal("MixingBowl1", Play.Held);
        Assert.Contains("Strawberry: 1", FruitSaladCheck.getFruits());
        Play.Stand("Table3");
        // A free table takes the bowl at its own fixed spot and is tagged hasFood while it holds
        // it.
        Play.Tap(KeyCode.Space);
        Assert.Null(Play.Held);
        Assert.Equal(new Vector3(-0.8f, 2.25f, -3), Play.Find("MixingBowl1").transform.position);
        Assert.Equal("hasFood", Play.Find("Table3").tag);

        // Picked up again, the bowl goes to the garbage, which empties it but leaves it in hand.
        Play.Tap(KeyCode.Space);
        Play.Stand("Garbage");
        Play.Tap(KeyCode.Space);
        Assert.Equal("MixingBowl1", Play.Held);
        Assert.Contains("Strawberry: 0", FruitSaladCheck.getFruits());
        // The empty bowl goes back on Table1 to free the hand for a loose strawberry, which the
        // garbage destroys outright.
        Play.Stand("Table1");
        Play.Tap(KeyCode.Space);
        Play.Take(0);
        Play.Stand("Garbage");
        Play.Tap(KeyCode.Space);
        Assert.Null(Play.Held);
        Assert.Null(Play.Find("StrawberryF"));

        // A cookie bowl is emptied too, before it is baked.
        Play.Load(Play.Kitchen, 2);
        // Level 2's bowl is named MixingBowl, and Space at Table1 picks it up empty; the garbage
        // still hands it back.
        Play.Stand("Table1");
        Play.Tap(KeyCode.Space);
        Play.Stand("Garbage");
        Play.Tap(KeyCode.Space);
        Assert.Equal("MixingBowl", Play.Held);
    }

    /// <summary>
    /// Level 1 fills MixingBowl1 for the fruit salad, and level 2 fills MixingBowl, which becomes
    /// MixingBowl1 only after the oven.
    /// </summary>
    [Theory]
    [InlineData(1, "MixingBowl1")]
    [InlineData(2, "MixingBowl")]
    public void ABowlFilledAsTheOrderSaysServesIt(int level, string bowl)
    {
        Play.Load(Play.Kitchen, level);
        UnityEngine.UI.Text orders = Play.Find<Serve>("Serve").orderText;
        // Each order line reads like "Pear: 2". The name's index in Rows is its storage row, and
        // the single digit is how many go into the bowl on Table1, so "Pear: 2" takes row 4 twice.
        foreach (Match line in Regex.Matches(orders.text, @"(\w+): (\d)"))
        {
            for (int i = int.Parse(line.Groups[2].Value); i > 0; i--)
            {
                Play.Take(Array.IndexOf(Rows, line.Groups[1].Value));
                Play.Stand("Table1");
                Play.Tap(KeyCode.Space);
            }
        }
        // The player still stands at Table1, so this Space picks up the filled bowl.
        Play.Tap(KeyCode.Space);
        Assert.Equal(bowl, Play.Held);
        if (level == 2)
        {
            Play.Bake();
            Assert.Equal("MixingBowl1", Play.Held);
        }
        // Only walking up to Serve is needed; the matching bowl clears the order text entirely.
        Play.Stand("Serve");
        Assert.Equal("", orders.text);
    }

    [Fact]
    public void TheOvenHandsBackTheCookedItemOnlyAfterFiveSeconds()
    {
        Play.Load(Play.Kitchen);
        // Row 8 lies past Rows and gives the item that the oven turns into Waffle1.
        Play.Take(8);
        Play.Stand("Oven");
        Play.Tap(KeyCode.Space);
        Assert.Null(Play.Held);
        // The 4.8 s plus the few 0.02 s frames of the taps stays under 5 s, so Space hands nothing
        // back yet; 0.2 s more passes 5 s.
        Play.Frames(4.8f);
        Play.Tap(KeyCode.Space);
        // One more frame lets the handover show in Held.
        Engine.Frame();
        Assert.Null(Play.Held);
        Play.Frames(0.2f);
        Play.Tap(KeyCode.Space);
        Engine.Frame();
        Assert.Equal("Waffle1", Play.Held);
    }

    // Each side cooks while it faces down; only 3 to 5 s a side gives the cooked item.
    [Theory]
    [InlineData(3.5f, "Bacon1")]
    [InlineData(2.5f, "Bacon0")]
    [InlineData(5.5f, "Bacon0")]
    public void TheStoveCooksEachSideThreeToFiveSeconds(float seconds, string taken)
    {
        Play.Load(Play.Kitchen);
        // Row 9 is the raw bacon.
        Play.Take(9);
        Play.Stand("Stove");
        // Space at the stove puts the bacon on and switches to the stove's view, where Player is
        // not found.
        Play.Tap(KeyCode.Space);
        Assert.False(Play.Find("Player") != null);
        Play.Frames(seconds);
        // F flips the bacon so the second side cooks for the same time, and E takes it off.
        Play.Tap(KeyCode.F);
        Play.Frames(seconds);
        Play.Tap(KeyCode.E);
        Engine.Frame();
        Assert.Equal(taken, Play.Held);
    }

    [Fact]
    public void TheFryerFriesWhatDropsIntoTheRaisedBasket()
    {
        Play.Load(Play.Kitchen);
        Play.Take(10);
        Play.Stand("Fryer");
        // Space drops the potato into the raised basket and enters the fryer view; DownArrow for
        // 0.2 s lowers it, and 3.2 s fries it.
        Play.Tap(KeyCode.Space);
        Play.Hold(KeyCode.DownArrow, 0.2f);
        Play.Frames(3.2f);
        // The basket must be raised again before E takes the fried Potato1.
        Play.Hold(KeyCode.UpArrow, 0.2f);
        Play.Tap(KeyCode.E);
        Engine.Frame();
        Assert.Equal("Potato1", Play.Held);
    }

    [Fact]
    public void TheFryerTakesNothingIntoALoweredBasket()
    {
        Play.Load(Play.Kitchen);
        Play.Stand("Fryer");
        // The player enters with empty hands, lowers the basket and leaves with Space.
        Play.Tap(KeyCode.Space);
        Play.Hold(KeyCode.DownArrow, 0.2f);
        Play.Tap(KeyCode.Space);
        Play.Take(10);
        Play.Stand("Fryer");
        // With the basket down, Space at the fryer leaves the raw potato in hand.
        Play.Tap(KeyCode.Space);
        Assert.Equal("Potato0", Play.Held);
    }

    // With nothing on the stove or in the basket, E and F leave the player in the view.
    [Theory]
    [InlineData("Stove")]
    [InlineData("Fryer")]
    public void TakingOrTurningFromAnEmptyStationDoesNothing(string station)
    {
        Play.Load(Play.Kitchen);
        Play.Stand(station);
        Play.Tap(KeyCode.Space);
        // Console output is redirected for the two taps so any logged exception text can be
        // searched. It is restored before the asserts so a failing assert does not leave the
        // console redirected.
        System.IO.TextWriter console = Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        Console.SetOut(log);
        Play.Tap(KeyCode.F);
        Play.Tap(KeyCode.E);
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.Null(Play.Find("Player"));
    }

    // The sink gives a plate; it takes two cooked items and no third.
    [Fact]
    public void APlateTakesTwoCookedItems()
    {
        // Plate(8, 10) leaves a baked waffle and a baked potato on the plate on Table3.
        GameObject plate = Plate(8, 10);
        Assert.Equal("2Dishes", plate.tag);
        Assert.Equal(2, plate.transform.childCount);
        // A third cooked item, bacon baked in the oven, is not taken and stays in hand.
        Play.Take(9);
        Play.Bake();
        Play.Stand("Table3");
        Play.Tap(KeyCode.Space);
        Assert.Equal("Bacon1", Play.Held);
        Assert.Equal(2, plate.transform.childCount);
    }

    // Each dish on the plate serves the first order in turn, and only once.
    [Theory]
    [InlineData(new[] { "Potato", "Waffle" }, "", 2)]
    [InlineData(new[] { "Waffle", "Waffle" }, "Waffle", 1)]
    public void AScoredPlateServesTheOrdersItsDishesMatch(string[] orders, string left, int points)
    {
        GameObject plate = Plate(8, 10);
        Scoring scoring = Play.Find<Scoring>("Scoring");
        // The scene's own orders are replaced, so only the given list decides the outcome.
        scoring.orders.Clear();
        scoring.orders.AddRange(orders);
        int before = Scoreboard.points;
        // The player still stands at Table3 from Plate, so Space picks up the plate.
        Play.Tap(KeyCode.Space);
        Play.Stand("Scoring");
        Play.Tap(KeyCode.E);
        Assert.True(plate == null);
        Assert.Null(Play.Held);
        // Against orders Potato, Waffle both dishes match, giving 2 points and an empty text.
        // Against Waffle, Waffle only the one waffle matches, giving 1 point with one Waffle left.
        Assert.Equal(points, Scoreboard.points - before);
        Assert.Equal(left, Play.Find("ScoringText").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void ServeTakesOrdersOnTimeShowsControlsAndQuits()
    {
        Play.Load(Play.Kitchen);
        // Orders shows only while Tab is held.
        Play.Key(KeyCode.Tab, true);
        Assert.NotNull(Play.Find("Orders"));
        Play.Key(KeyCode.Tab, false);
        Assert.Null(Play.Find("Orders"));
        Play.Frames(6 * 30);
        // After 180 s the order text lists five fruit salads.
        Assert.Equal(5, Regex.Matches(Play.Find<Serve>("Serve").orderText.text, "Fruit Salad").Count);

        // C opens the controls, which stop movement: D for 1 s leaves x at its start of 0 instead
        // of 3.06.
        Play.Tap(KeyCode.C);
        Assert.NotNull(Play.Find("Controls"));
        Play.Hold(KeyCode.D, 1);
        Assert.Equal(0, Play.Find("Player").transform.position.x);
        // Escape returns to the start menu.
        Play.Tap(KeyCode.Escape);
        Assert.NotNull(Play.Find("Startmenu"));
    }

    /// <summary>
    /// Loads the kitchen, takes a plate from the sink and sets it on Table3, then bakes each given
    /// row in the oven and adds it to the plate, leaving the player at Table3.
    /// </summary>
    static GameObject Plate(int first, int second)
    {
        Play.Load(Play.Kitchen);
        Play.Stand("sink");
        Play.Tap(KeyCode.Space);
        Assert.Equal("plate", Play.Held);
        Play.Stand("Table3");
        Play.Tap(KeyCode.Space);
        GameObject plate = Play.Find("plate");
        foreach (int row in new[] { first, second })
        {
            Play.Take(row);
            Play.Bake();
            Play.Stand("Table3");
            Play.Tap(KeyCode.Space);
        }
        return plate;
    }
}
