/*
 * Drives the store, kitchen and clothes scenes through Game's commands and checks saved score,
 * food counts, trophies, cart placement, scene changes and printed lines. StartWith resets the
 * game and saves integer prefs before the scene loads, so each scene starts from those values.
 * foodsCheckout.boughtFoods is static and survives between tests, so cart spots are worked out
 * from its value at the start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
    static string Scene { get { return SceneManager.GetActiveScene().name; } }

    static void StartWith(string scene, params (string key, int value)[] saved)
    {
        Game.Reset();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Game.Do("scene " + scene);
    }

    // The flying copy of the food ends under the cart at the spot (the Lerp stops a hair before 1).
    static void AssertInCartAt(string food, Vector3 spot)
    {
        // Single demands exactly one such clone; 0.5 is the distance allowed.
        Transform clone = GameObject.Find("CartDestinations").transform.Cast<Transform>().Single(t => t.name == food + "(Clone)");
        Assert.True((spot - clone.position).magnitude < 0.5f, food + " at " + clone.position);
    }

    // The player presses on the food, moves it to a screen point and lets it go there.
    static void Drag(draggableFood food, string to)
    {
        Vector3 p = food.transform.position;
        Game.Do("press " + p.x + " " + p.y, "move " + to, "release");
    }

    /// <summary>
    /// Pieces minus one is the number of occurrences, e.g. "a x b x" split on "x" gives 3 pieces,
    /// so 2.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    [Fact]
    public void BuyingAFoodPaysWithTheScoreAddsTrophiesSavesItAndFliesItToTheNextCartSpot()
    {
        // Apple costs 10 from 30, adds 1.5 trophies; spots cycle every three buys, e.g.
        // boughtFoods 4 flies to cartSpot1.
        StartWith("store", ("score", 30));
        int bought = foodsCheckout.boughtFoods;
        Vector3 spot = GameObject.Find("cartSpot" + bought % 3).transform.position;
        Game.Do("call apple buy");
        Assert.Equal(20, PlayerPrefs.GetInt("score"));
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("trophy"), 3);
        Assert.Equal(1, PlayerPrefs.GetInt("food_apple"));
        Assert.Equal(bought + 1, foodsCheckout.boughtFoods);
        Assert.Contains("Analytics: buy_food food=apple, price=10, type=fruits", Game.Printed);
        Assert.False(GameObject.Find("NotEnoughFunds"));
        Game.Do("wait 2");
        AssertInCartAt("apple", spot);

        Vector3 next = GameObject.Find("cartSpot" + (bought + 1) % 3).transform.position;
        // Banana costs 15, leaving 5, and flies to the next spot.
        Game.Do("call banana buy", "wait 2");
        Assert.Equal(5, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, PlayerPrefs.GetInt("food_banana"));
        AssertInCartAt("banana", next);
    }

    [Fact]
    public void BuyingWithTooLittleScoreShowsNotEnoughFundsAndSavesNothing()
    {
        // Milk costs more than 20, so nothing is paid, saved, cloned or printed.
        StartWith("store", ("score", 20));
        Game.Do("call milk buy");
        Assert.True(GameObject.Find("NotEnoughFunds"));
        Assert.Equal(20, PlayerPrefs.GetInt("score"));
        Assert.False(PlayerPrefs.HasKey("food_milk") || PlayerPrefs.HasKey("trophy"));
        Assert.Null(GameObject.Find("milk(Clone)"));
        Assert.DoesNotContain("buy_food", Game.Printed);
    }

    [Fact]
    public void KitchenLaysOutTheSavedFoodsOneDroppedOnTheChildIsEatenAndBackReadsTheDuaaThenGoesToTheMainRoom()
    {
        StartWith("kitchen", ("food_apple", 2), ("food_milk", 1));
        // Ordering by count puts apple (2) before milk (1).
        draggableFood[] foods = Object.FindObjectsOfType<draggableFood>().OrderByDescending(f => f.count).ToArray();
        Assert.Equal(new[] { 2, 1 }, foods.Select(f => f.count));
        Assert.Equal(new[] { "goods/food/apple", "goods/food/milk" }, foods.Select(f => f.GetComponent<Image>().sprite.name));
        Assert.NotEqual(foods[0].transform.position, foods[1].transform.position);

        Vector3 apple = foods[0].transform.position, milk = foods[1].transform.position;
        // Dropped at 400 300 the apple is eaten, leaving 1, and returns to its place still active;
        // milk dropped at 700 300 is not eaten.
        Drag(foods[0], "400 300");
        Assert.Equal(1, PlayerPrefs.GetInt("food_apple"));
        Assert.Equal(1, kitchenRoomScript.Instance.eatenFood);
        Assert.True(foods[0].gameObject.activeSelf);
        Assert.Equal(apple, foods[0].transform.position);
        Drag(foods[1], "700 300");
        Assert.Equal(1, PlayerPrefs.GetInt("food_milk"));
        Assert.Equal(1, kitchenRoomScript.Instance.eatenFood);
        Assert.Equal(milk, foods[1].transform.position);
        // After a meal Back starts the duaa and stays until AfterEatDuaaIsRead; with nothing eaten
        // Back goes straight to the main room.
        Game.Do("call child BackIsPressed");
        Assert.True(Game.Get<Animator>("child").GetBool("readAfterEatDuaa"));
        Assert.Equal("kitchen", Scene);
        Game.Do("call child AfterEatDuaaIsRead");
        Assert.Equal("mainRoom", Scene);

        Game.Do("scene kitchen", "call child BackIsPressed");
        Assert.Equal("mainRoom", Scene);
    }

    [Fact]
    public void ClothesRoomGoesToTheStoreAfterTheGreeting()
    {
        Game.Load("clothsRoom");
        Game.Do("call child AfterClothChooseGreatings 1");
        Assert.Equal("store", Scene);
    }

    // Each meal's duaa asks for an ad; every second one shows it, requested when the kitchen opens before it.
    [Fact]
    public void AnInterstitialIsShownEverySecondMealAndNeverWithNoAds()
    {
        foreach (int noAds in new[] { 0, 1 })
        {
            StartWith("kitchen", ("food_apple", 2), ("no_ads", noAds));
            Drag(Game.Get<draggableFood>("food"), "400 300");
            Game.Do("call child BackIsPressed", "call child AfterEatDuaaIsRead");
            Assert.DoesNotContain("AdMob: interstitial", Game.Printed);
            // Reopening the kitchen loads an interstitial when ads are allowed, and the second
            // meal's duaa shows it; with no_ads 1 neither happens.
            Game.Do("scene kitchen", "wait 0.1");
            Assert.Equal(1 - noAds, Count(Game.Printed, "AdMob: interstitial loaded"));
            Drag(Game.Get<draggableFood>("food"), "400 300");
            Game.Do("call child BackIsPressed", "call child AfterEatDuaaIsRead");
            Assert.Equal(1 - noAds, Count(Game.Printed, "AdMob: interstitial shown"));
            Assert.Equal("mainRoom", Scene);
        }
    }
}
