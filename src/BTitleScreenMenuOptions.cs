/*
 * Loads a scene by the name passed from a menu button.
 */
using UnityEngine;

public class BTitleScreenMenuOptions : MonoBehaviour
{
    public BTitleScreenMenuOptions()
    {
    }

    public void GoToScene(string strSceneName)
    {
        Application.LoadLevel(strSceneName);
    }
}
