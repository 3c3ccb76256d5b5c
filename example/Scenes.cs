// The host's scenes: lays out in code, in the build order, the objects and Inspector values that
// each scene's scripts read, as Unity's scene files would. Stations stand in two rows (z = 3 and
// z = -3) of five columns, far enough apart that the player meets one at a time; the storage room
// lies at x < -5. Prefabs wait out of the scene, at y = -100.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The call order is the build order: Startmenu 0, WafflesScene 1, ScoreScene 2, BurgerScene 3,
    /// SkillTree 4, Prototype 5. A build index given to the host or to LoadSceneAsync(int) counts
    /// in this order.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("Startmenu", () => new GameObject("Startmenu").AddComponent<Startmenu>());
        SceneManager.AddScene("Scenes/Gameplay/WafflesScene", Kitchen);
        SceneManager.AddScene("ScoreScene", () => new GameObject("Score").AddComponent<ScoreScript>().scoreText = Label("ScoreText", null));
        SceneManager.AddScene("BurgerScene", BurgerKitchen);
        SceneManager.AddScene("SkillTree", SkillTreeScene);
        SceneManager.AddScene("Prototype", Prototype);
    }

    /// <summary>
    /// Returns the first active object with that exact name, parents before children, or null.
    /// Prefabs and anything under an inactive parent are never found.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects().Find(found => found.name == name);

    static void Kitchen()
    {
        // The player camera and KitchenView start at the same point. The storage view sits over
        // the storage room at x = -9.
        GameObject camera = Make("Main Camera", 0, 12, -10);
        GameObject kitchenView = Make("KitchenView", 0, 12, -10);
        GameObject player = Player(out GameObject hand);
        Interaction interaction = player.AddComponent<Interaction>();
        interaction.objectPlaceholder = hand;
        CameraMovement cameraMovement = player.AddComponent<CameraMovement>();
        cameraMovement.playerCamera = camera;
        cameraMovement.kitchenCam = kitchenView;
        cameraMovement.storageCam = Make("StorageView", -9, 12, -8);

        // The storage station stands at x = -7, inside the storage room. Its Animator's SetBool
        // does nothing here.
        interaction.storageAnimator = Station("Storage", -7, 0, 10).AddComponent<Animator>();
        interaction.canvas = Ui("StorageMenu", null);
        interaction.ingredientText = Label("IngredientText", interaction.canvas);
        interaction.pointer = Ui("Pointer", interaction.canvas).AddComponent<Image>();
        interaction.pointer.rectTransform.localPosition = new Vector3(-100, -51.4f, 0);
        string[] names = { "StrawberryF", "BlueberryF", "PineappleF", "WatermelonF", "PearF", "DoughF", "ChocolateF", "NutsF", "Waffle0", "Bacon0", "Potato0" };
        // Each name becomes a prefab on layer 11. Indexes line up with cookedIngredients: index 8
        // "Waffle0" maps to a new "Waffle1", and index 0 "StrawberryF" maps to the same object.
        interaction.ingredients = Array.ConvertAll(names, name => Item(name));
        // Cooking turns a raw item (ending in 0) into one ending in 1; the others stay as they are.
        interaction.cookedIngredients = Array.ConvertAll(interaction.ingredients,
            raw => raw.name.EndsWith("0") ? Item(raw.name.Substring(0, raw.name.Length - 1) + "1") : raw);
        interaction.dish = Item("dish");
        interaction.dish.tag = "0Dishes";

        // Both tables are tagged hasFood and each gets a bowl at y = 2.25. The bowl box spans y
        // 1.85 to 2.65 and the table's spans -2 to 2, and 2.25 < (4 + 0.8) / 2 = 2.4, so each bowl
        // overlaps its table. The two bowl names differ only by the trailing dot.
        interaction.fruitSaladObjects = new[] { Bowl("MixingBowl", Station("Table1", -4, 3, 10)), Bowl("MixingBowl.", Station("Table2", -2.4f, 3, 10)) };
        BoxCollider ovenBox = Station("Oven", -0.8f, 3, 10).GetComponent<BoxCollider>();
        ovenBox.gameObject.AddComponent<OvenScript>();
        // Reaches down past the bowl that the oven keeps 20 units below the hand.
        ovenBox.center = new Vector3(0, -9, 0);
        // Relative to the oven, this box spans y -21 to 3. The hand is at world y 2, so a bowl 20
        // units below it, at y -18, is still inside.
        ovenBox.size = new Vector3(1.4f, 24, 1.4f);
        // Serve, Scoring, Stove and Fryer stay on layer 0, while the other stations in this scene
        // use layer 10.
        Serve serve = Station("Serve", 0.8f, 3, 0).AddComponent<Serve>();
        serve.orderUI = Ui("Orders", null);
        serve.orderText = Label("OrderText", serve.orderUI);
        serve.controls = Ui("Controls", null);
        // While Controls is inactive, neither it nor any child is listed by show or found by Find.
        serve.controls.SetActive(false);
        serve.player = player;
        serve.roundOrders = 4;
        serve.timeBetweenOrders = 30;
        Scoring scoring = Station("Scoring", 2.4f, 3, 0).AddComponent<Scoring>();
        scoring.orderUI = Ui("ScoringOrders", null);
        scoring.orderText = Label("ScoringText", scoring.orderUI);

        // The second row stands at z = -3 in the same columns as the first.
        interaction.garbage = Station("Garbage", -4, -3, 10);
        Station("sink", -2.4f, -3, 10);
        Station("Table3", -0.8f, -3, 10);
        GameObject stove = Station("Stove", 0.8f, -3, 0);
        Stove cooker = stove.AddComponent<Stove>();
        cooker.player = player;
        cooker.camMain = kitchenView;
        cooker.camOven = Make("StoveView", 0.8f, 6, -5);
        cooker.camObject = camera;
        // Children take local positions, so StoveFood ends up at world (0.8, 4, -3), above the
        // stove.
        cooker.foodPos = Make("StoveFood", 0, 4, 0, stove);
        cooker.text = Make("StoveText", 0, 5, 0, stove);
        cooker.text.AddComponent<TextMesh>();
        // The stove text starts hidden, so show skips it until something activates it.
        cooker.text.SetActive(false);
        // The basket starts raised; lowered, its cook trigger enters the fryer's box.
        GameObject fryer = Station("Fryer", 2.4f, -3, 0);
        // The fryer box now spans y -3 to 3. The cook trigger starts at y 4.5 with height 1, and
        // 4.5 is not below the reach of (6 + 1) / 2 = 3.5, so it overlaps only once the basket is
        // lowered by more than 1.
        fryer.GetComponent<BoxCollider>().size = new Vector3(1.4f, 6, 1.4f);
        FryingScript frying = fryer.AddComponent<FryingScript>();
        frying.player = player;
        frying.camMain = kitchenView;
        frying.camOven = Make("FryerView", 2.4f, 6, -5);
        frying.camObject = camera;
        frying.fryingBasket = Make("FryingBasket", 0, 4.5f, 0, fryer);
        frying.cookTrigger = Box(Make("CookTrigger", 0, 0, 0, frying.fryingBasket), 0.6f, 1, 0.6f);
        // Food is placed at the cook trigger itself, so it moves with the basket.
        frying.foodPos = frying.cookTrigger;
    }

    static void BurgerKitchen()
    {
        GameObject player = Player(out GameObject hand);
        ObjectMoving moving = player.AddComponent<ObjectMoving>();
        moving.objectPlaceholder = hand;
        // Every station in this scene is on layer 10, in two rows of columns 1.6 apart.
        Station("Storage", -4, 3, 10);
        Station("oven", -2.4f, 3, 10);
        Station("checkout", -0.8f, 3, 10);
        Station("trash", 0.8f, 3, 10);
        Station("dishes", 2.4f, 3, 10);
        Station("Table1", -4, -3, 10);
        Station("Table2", -2.4f, -3, 10);
        Station("Table3", -0.8f, -3, 10);

        moving.UIScroll = Ui("IngredientList", null);
        moving.selectionScroll = moving.UIScroll.AddComponent<ScrollRect>();
        moving.arrow = (RectTransform)Ui("Arrow", moving.UIScroll).transform;
        moving.ingredientsGameobjects = new[] { Item("RawPatty"), Item("Fries"), Item("Ketchup") };
        for (int i = 0; i < 3; i++)
        {
            // This needs moving.ingredients to already hold at least three slots, or it throws.
            // Each button is a Text label such as "RawPattyButton", one unit lower than the one
            // before it under the list.
            moving.ingredients[i] = Label(moving.ingredientsGameobjects[i].name + "Button", moving.UIScroll).gameObject.AddComponent<Button>();
            moving.ingredients[i].GetComponent<Text>().text = moving.ingredientsGameobjects[i].name;
            moving.ingredients[i].transform.localPosition = new Vector3(0, -i, 0);
        }
        moving.orderText = Label("OrderText", null);
        // The raw dish is the same RawPatty prefab as the first ingredient, not a copy.
        moving.uncookedDishes = new[] { moving.ingredientsGameobjects[0] };
        moving.finishedDishes = new[] { Item("Patty") };
        // The plates and plated burgers are prefabs on layer 12, while the other items use 11.
        moving.platedDishes = new[] { Item("BurgerPlate", 12) };
        moving.platedDishesAndSide = new[] { Item("BurgerPlateFries", 12) };
        moving.platedDishesAndCondiment = new[] { Item("BurgerPlateKetchup", 12) };
        // A plated burger takes a side or a condiment.
        moving.platedDishes[0].tag = "hasFood";
        // These three arrays run in the same order, so index 2 pairs BurgerPlateFries with score 3
        // and "Burger and fries".
        moving.serveDishes = new[] { moving.finishedDishes[0], moving.platedDishes[0], moving.platedDishesAndSide[0], moving.platedDishesAndCondiment[0] };
        moving.dishesScore = new[] { 1, 2, 3, 3 };
        moving.displayNames = new[] { "Patty", "Burger", "Burger and fries", "Burger with ketchup" };
        moving.plateObject = Item("Plate", 12);
    }

    static void SkillTreeScene()
    {
        SkillTree tree = new GameObject("SkillTree").AddComponent<SkillTree>();
        // Both buttons are root objects, so "click Waffle" or "click Burger" reaches them.
        tree.buttons = new[] { Ui("Waffle", null).AddComponent<Button>(), Ui("Burger", null).AddComponent<Button>() };
    }

    static void Prototype()
    {
        GameObject player = Player(out GameObject hand);
        player.AddComponent<ObjectManipulation>().currentObjectEmpty = hand;
        Station("Table", 3, 0, 10);
        // This item stays in the scene, unlike the prefabs made by Item, and is on layer 11.
        Box(Make("Item", -3, 0.5f, 0, null, 11), 0.8f, 0.8f, 0.8f);
        // The fryer here has no collider, so it takes part in no trigger messages.
        GameObject fryer = Make("Fryer", 0, 0, 5);
        fryer.AddComponent<TestScript>().fryingBasket = Make("FryingBasket", 0, 4.5f, 0, fryer);
    }

    // The hand sits in front of the player, clear of the player's own collider.
    static GameObject Player(out GameObject hand)
    {
        // The controller box spans z -0.5 to 0.5. The hand ends up at world (0, 2, 1.1), 0.6 past
        // the box's front face.
        GameObject player = Make("Player", 0, 1, 0);
        player.AddComponent<CharacterController>().size = new Vector3(1, 4, 1);
        player.AddComponent<MeshRenderer>();
        player.AddComponent<PlayerMovement>();
        hand = Make("Hand", 0, 1, 1.1f, player);
        return player;
    }

    /// <summary>
    /// SetParent keeps the world position, but localPosition is set afterwards, so x, y and z are
    /// always relative to the parent when there is one.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, GameObject parent = null, int layer = 0)
    {
        GameObject made = new GameObject(name) { layer = layer };
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static GameObject Box(GameObject made, float x, float y, float z)
    {
        made.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// Each station stands at y = 0 with a 1.4 by 4 by 1.4 box. Columns 1.6 apart leave a 0.2 gap,
    /// so neighbouring stations never overlap.
    /// </summary>
    static GameObject Station(string name, float x, float z, int layer) => Box(Make(name, x, 0, z, null, layer), 1.4f, 4, 1.4f);

    /// <summary>
    /// The item is built at y = -100 and then taken out of the roots, so it is never listed,
    /// updated or touched. It enters a scene only as an Instantiate copy.
    /// </summary>
    static GameObject Item(string name, int layer = 11) => Engine.Prefab(Box(Make(name, 0, -100, 0, null, layer), 0.8f, 0.8f, 0.8f));

    static GameObject Bowl(string name, GameObject table)
    {
        table.tag = "hasFood";
        // The bowl is a root placed at its table's world x and z, not a child of the table.
        GameObject bowl = Box(Make(name, table.transform.position.x, 2.25f, table.transform.position.z, null, 11), 0.8f, 0.8f, 0.8f);
        bowl.AddComponent<MixingBowl>();
        return bowl;
    }

    static GameObject Ui(string name, GameObject parent)
    {
        GameObject made = new GameObject(name);
        // The RectTransform must be added first: it replaces the object's transform, so SetParent
        // then links the new one. Image.rectTransform casts transform to RectTransform and depends
        // on this.
        made.AddComponent<RectTransform>();
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        return made;
    }

    static Text Label(string name, GameObject parent) => Ui(name, parent).AddComponent<Text>();
}
