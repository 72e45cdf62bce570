/*
 * Chooses one of three character objects by the style of the saved cloth, destroys the other two
 * and stores the kept one in the static Player field, where every script can reach it. Awake then
 * puts the cloth texture on one of the character's materials. It adds the audio, room, collider,
 * coin and microphone components and gives the coin component this manager's button, background
 * and prefs references. throughCoinNow forwards to that coin component, so it needs Awake to have
 * run first.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerManager : MonoBehaviour
{
    public GameObject islamicStylePlayer;
    public GameObject casualStylePlayer;
    public GameObject neatStylePlayer;

    /// <summary>
    /// Static, so all scripts share the one character chosen in Awake.
    /// </summary>
    [NonSerialized]
    public static GameObject Player;
    public throughCoinButtonScript throughCoinButton;
    public GameObject throughCoinBG;
    public playerPrefs playerPrefs;
    private throughCoin throughCoinScript;

    public virtual void Awake()
    {
        // Material slot that gets the cloth texture. It stays 0 for the islamic and trousers
        // styles and becomes 3 for neat, so a neat cloth's texture goes into materials[3].
        var clothIndToWear = 0;
        string currentCloth = playerPrefs.getCurrentCloth();
        cloths cloth = (cloths) goodsManager.getDefineGoodObject(currentCloth);
        if (cloth.style == clothsStyles.islamic)
        {
            Player = islamicStylePlayer;
            Destroy(casualStylePlayer);
            Destroy(neatStylePlayer);
        }
        else
        {
            if (cloth.style == clothsStyles.trousers)
            {
                Player = casualStylePlayer;
                Destroy(islamicStylePlayer);
                Destroy(neatStylePlayer);
            }
            else
            {
                if (cloth.style == clothsStyles.neat)
                {
                    Player = neatStylePlayer;
                    clothIndToWear = 3;
                    Destroy(islamicStylePlayer);
                    Destroy(casualStylePlayer);
                }
            }
        }

        Player.name = "saudi_child";
        Player.SetActive(true);
        this.wearCurrentCloth(cloth, clothIndToWear);
        AudioSource voice = Player.AddComponent<AudioSource>();
        voice.pitch = 1.25f;
        Player.AddComponent<mainRoomScript>();
        Player.AddComponent<lastTransitionSince>();
        Player.AddComponent<characterCollider>();
        // Kept in a field so throughCoinNow can reach this component later.
        this.throughCoinScript = Player.AddComponent<throughCoin>();
        // 720 minutes is 12 hours.
        this.throughCoinScript.minutesCanThroughCoinsIn = 720;
        this.throughCoinScript.throughCoinButton = throughCoinButton;
        this.throughCoinScript.throughCoinBG = throughCoinBG;
        this.throughCoinScript.playerPrefs = playerPrefs;
        // Microphone settings are set right after the component is added, before its own Start
        // runs.
        finalMicrophone fm = Player.AddComponent<finalMicrophone>();
        fm.listeningThreshold = 0.05f;
        fm.minimumListeningPeriod = 0.45f;
        fm.silencePeriodToPlayBack = 0.8f;
    }

    public virtual void Start()
    {
    }

    public virtual void throughCoinNow()
    {
        this.throughCoinScript.throughCoinNow();
    }

    public virtual void wearCurrentCloth(cloths cloth, int ind)
    {
        // Renderer.materials gives this renderer its own material instances, so the texture change
        // touches only this character and not the shared asset.
        Material[] mats = Player.GetComponentInChildren<Renderer>().materials;
        Material clothMat = mats[ind];
        // Looks the texture up by cloth name under Resources: a cloth named X loads
        // goods/cloths/X.
        clothMat.SetTexture("_MainTex", (Texture) Resources.Load("goods/cloths/" + cloth.name, typeof(Texture)));
    }

    public virtual void Main()
    {
    }
}
