/*
 * Buys one food item from the shop UI. buy first checks the score against the price. It then
 * spawns a copy of this item under CartDestinations, and Update slides that copy toward the cart
 * picked by the parent putFoodsOnClosetRows. The trophies, score, saved food list, checkout
 * counter and analytics are all updated at the moment of purchase. processingFoodMovement stops
 * this item from being bought again until the slide ends. Start has to run before buy, because it
 * finds the scene objects buy needs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class clickToBuyFood : MonoBehaviour
{
    public float price;
    public string foodName;
    private GameObject translatingObject;
    private float translateProgress;
    private Vector3 translateStartPosition;
    private Vector3 translateEndPosition;
    public bool processingFoodMovement;
    private GameObject cartDestinationsOb;
    private playerPrefs sceneHandlerPlayerPrefs;
    public float speed;

    private goodsManager goodsManagerScript;
    private GameObject NotEnoughFunds;
    private RectTransform rectTransform;

    public clickToBuyFood()
    {
        this.speed = 0.6f;
    }

    public virtual void Start()
    {
        this.cartDestinationsOb = GameObject.Find("CartDestinations");
        this.sceneHandlerPlayerPrefs = GameObject.Find("sceneHandler").GetComponent<playerPrefs>();
        this.goodsManagerScript = this.sceneHandlerPlayerPrefs.gameObject.GetComponent<goodsManager>();
        this.NotEnoughFunds = this.goodsManagerScript.NotEnoughFunds;
        this.rectTransform = GetComponent<RectTransform>();
    }

    public virtual void setName(string name)
    {
        this.foodName = name;
    }

    public virtual void setPrice(float price)
    {
        this.price = price;
    }

    /// <summary>
    /// A price equal to the score is allowed: price 20 with score 20 can be bought.
    /// </summary>
    public virtual bool canBuy()
    {
        return this.price <= globalVariablesOb._score;
    }

    public virtual void onDrag()
    {
    }

    public virtual void buy()
    {
        if (!canBuy())
        {
            // A Unity object counts as false when unassigned, so the message is skipped if no
            // panel is set.
            if (NotEnoughFunds)
            {
                NotEnoughFunds.SetActive(true);
            }

            return;
        }

        // Clicks during a running slide are only logged, with no charge.
        if (!this.processingFoodMovement)
        {
            this.processingFoodMovement = true;
            // Records the start position before the end position and progress are set just below.
            this.InstantiateDummyFoodForMovement();
            GameObject cart = ((putFoodsOnClosetRows) GetComponentInParent(typeof(putFoodsOnClosetRows)))
                .getBestCartDestination();
            this.translateEndPosition = cart.transform.position;
            this.translateProgress = 0f;
            this.updateTrophiesAndScore();
            this.GetComponent<AudioSource>().Play();
            playerPrefs.buyFoodItem(this.foodName);
            foodsCheckout.boughtFoods++;
            this.sendAnalytics();
        }
        else
        {
            Debug.Log("no");
        }
    }

    public virtual void updateTrophiesAndScore()
    {
        // The trophy gain is 15% of the price, so price 40 adds 6. The score cost is the price
        // cast to int, which truncates, so 12.9 costs 12.
        this.sceneHandlerPlayerPrefs.updateTrophy(this.price * 15 / 100);
        this.sceneHandlerPlayerPrefs.consumeScore((int) this.price);
    }

    public virtual void InstantiateDummyFoodForMovement()
    {
        GameObject newOb = Instantiate(gameObject);
        // Disabling the copy's script keeps its Update from running, so the copy never moves or
        // clears anything on its own.
        newOb.GetComponent<clickToBuyFood>().enabled = false;
        // false keeps local values. The next lines then set the copy's world position to match the
        // original's.
        newOb.transform.SetParent(this.cartDestinationsOb.transform, false);
        this.translatingObject = newOb;
        RectTransform newObRect = newOb.GetComponent<RectTransform>();
        newObRect.position = gameObject.transform.position;
        this.translateStartPosition = newObRect.position;
        // Index 0 makes the copy the first child, so siblings after it are drawn on top of it.
        newObRect.SetSiblingIndex(0);
    }

    public virtual void sendAnalytics()
    {
        food FoodFromData = (food) goodsManager.getDefineGoodObject(this.foodName);
        var analytics = new Dictionary<string, object>();
        analytics.Add("food", this.foodName);
        analytics.Add("price", this.price);
        analytics.Add("type", FoodFromData.type);
        Analytics.CustomEvent("buy_food", analytics);
    }

    public virtual void Update()
    {
        // Progress grows by deltaTime * speed, so with speed 0.6 the slide takes about 1.67 s.
        if (this.translatingObject != null && this.translateProgress < 1)
        {
            this.translatingObject.transform.position = Vector3.Lerp(this.translateStartPosition,
                this.translateEndPosition, this.translateProgress);
            this.translateProgress += Time.deltaTime * this.speed;
        }
        else
        {
            // This runs on every frame without a slide. Clearing the reference and the flag ends
            // the slide and allows the next purchase.
            this.processingFoodMovement = false;

            if (translatingObject != null) this.translatingObject = null;
        }
    }

    public virtual void Main()
    {
    }
}
