/*
 * Each method loads one scene by name, a name that SceneManager must have among its scenes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class switchScene : MonoBehaviour
{
    public virtual void goToGameChooseLevel()
    {
        SceneManager.LoadScene("gameChoose");
    }

    public virtual void goToMainRoomLevel()
    {
        SceneManager.LoadScene("mainRoom");
    }

    public virtual void goToStoreLevel()
    {
        SceneManager.LoadScene("store");
    }
}
