/*
 * Keeps a fixed pool of cloud objects under this GameObject and reuses them instead of creating
 * new ones. Awake builds the pool once. showCloud and showClouds initialize clouds whose
 * GameObjects are inactive, and hideAll deactivates every active cloud so they can be reused.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class balloonsUIClouds : MonoBehaviour
{
    public GameObject[] cloudsStyles;
    private int cloudsCount;
    public List<balloonsCloud> clouds;

    [NonSerialized]
    public static balloonsUIClouds Instance;

    public balloonsUIClouds()
    {
        this.cloudsCount = 10;
        this.clouds = new List<balloonsCloud>();
    }
    public void Awake()
    {
        Instance = this;
        // Styles are used in turn by index modulo their count, so with 3 styles the ten clouds get
        // styles 0,1,2,0,1,2,0,1,2,0. cloudsStyles must not be empty, or the modulo divides by
        // zero.
        for (int index = 0; index < this.cloudsCount; ++index)
        {
            GameObject gameObject = GameObject.Instantiate(this.cloudsStyles[index % this.cloudsStyles.Length]);
            gameObject.transform.SetParent(this.gameObject.transform);
            this.clouds.Add(gameObject.GetComponent<balloonsCloud>());
        }
    }
    public void hideAll()
    {
        balloonsCloud cloud;
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.clouds);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is balloonsCloud)) current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(balloonsCloud));
            cloud = (balloonsCloud)current;
            if (cloud.gameObject.active)
            {
                cloud.gameObject.SetActive(false);
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, cloud);
            }
        }
    }

    public void showClouds(int count)
    {
        for (int index = 0; index < count; ++index)
            showCloud();
    }
    public void Update()
    {
    }

    /// <summary>
    /// Initializes only the first cloud in the list whose GameObject is inactive. If every cloud is
    /// active it does nothing, so showClouds can show fewer clouds than requested.
    /// </summary>
    public void showCloud()
    {
        balloonsCloud cloud;
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.clouds);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is balloonsCloud)) current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(balloonsCloud));
            cloud = (balloonsCloud)current;
            if (cloud.gameObject.active)
                continue;
            cloud.initialize();
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, cloud);
            break;
        }
    }
}
