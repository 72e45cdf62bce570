// The kitchen, the food store and the clothes room: the child, the foods and the cart, wired for the scripts in src/evrolin.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Kitchen()
    {
        switchScene switcher = SceneHandler().GetComponent<switchScene>();
        MainCamera(new Vector3(0, 0, -10));

        // The child, its box on the screen from (310, 150) to (490, 450): eats the foods dropped on it, reads the duaa
        // after eating (its clip's event calls AfterEatDuaaIsRead).
        GameObject child = Obj("child");
        WithAnimator(child, "readAfterEatDuaa");
        Box(child, new Vector3(3, 5, 1));
        var kitchen = child.AddComponent<kitchenRoomScript>();
        kitchen.afterEatDuaa = Sound(child, "afterEatDuaa", 6);
        kitchen.switchSceneScript = switcher;

        // A piece of food (prefab): a holder with the draggable food inside.
        GameObject piece = Rect("foodPiece", null, 0, 0, 140, 140);
        GameObject food = Rect("food", piece.transform, 0, 0, 120, 120);
        food.tag = "draggableFood";
        food.AddComponent<Image>();
        food.AddComponent<draggableFood>();
        Engine.Template(piece);

        GameObject canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas));
        canvas.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0); // on the screen: positions are screen points
        Rect("foodsRow", canvas.transform, -225, -220, 600, 140).AddComponent<addSavedFoodsInside>().foodPrefab = piece;
        Ui<Image>("backButton", canvas.transform, -350, 250, 80, 80).sprite = new Sprite { name = "back" };
    }

    static void Store()
    {
        playerPrefs prefs = SceneHandler();
        MainCamera(new Vector3(0, 0, -10));
        GameObject canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas));

        // The cart's spots, where the bought foods fly to.
        GameObject cart = Rect("CartDestinations", canvas.transform, 250, -180, 240, 120);
        var spots = new GameObject[3];
        for (int i = 0; i < spots.Length; i++) spots[i] = Rect("cartSpot" + i, cart.transform, -80 + 80 * i, 0, 70, 70);

        // The closet: the foods for sale, each a button calling buy.
        GameObject closet = Rect("closet", canvas.transform, -150, 50, 400, 400);
        closet.AddComponent<putFoodsOnClosetRows>().cartDestinations = spots;
        string[] names = { "apple", "banana", "bread", "milk" };
        float[] prices = { 10, 15, 20, 25 };
        for (int i = 0; i < names.Length; i++)
        {
            Image image = Ui<Image>(names[i], closet.transform, -100 + 200 * (i % 2), 100 - 200 * (i / 2), 120, 120);
            image.sprite = new Sprite { name = "goods/food/" + names[i] };
            var buy = image.gameObject.AddComponent<clickToBuyFood>();
            buy.foodName = names[i];
            buy.price = prices[i];
            Sound(image.gameObject, "buy", 1);
        }

        // The "not enough funds" message (its close button calls closeMe).
        GameObject message = Rect("NotEnoughFunds", canvas.transform, 0, 0, 400, 200);
        message.AddComponent<Image>();
        message.AddComponent<closeMessage>();
        Ui<Text>("notEnoughFundsText", message.transform, 0, 20, 360, 60).text = "Not enough points";
        message.SetActive(false);
        prefs.GetComponent<goodsManager>().NotEnoughFunds = message;
    }

    static void ClothsRoom()
    {
        switchScene switcher = SceneHandler().GetComponent<switchScene>();
        MainCamera(new Vector3(0, 0, -10));

        // The child: the greeting clip's event calls AfterClothChooseGreatings.
        GameObject child = Obj("child");
        WithAnimator(child);
        child.AddComponent<clothsRoomScript>().switchSceneScript = switcher;
    }
}
