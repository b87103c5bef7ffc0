/*
 * Drives the options screen's music and sound buttons from saved settings, where white means on
 * and grey means off. Start finds both buttons by name and tints them from the stored values,
 * saving 1 for any setting that is missing. The toggles flip the saved value and the tint, and for
 * music they also start or stop the shared audio source.
 */
using UnityEngine;
using UnityEngine.UI;

public class BOptionsScreenMenuOptions : MonoBehaviour
{
    Button m_objMusic;
    Button m_objSound;

    public BOptionsScreenMenuOptions()
    {
    }

    public void Start()
    {
        m_objMusic = GameObject.Find("Music").GetComponent<Button>();
        m_objSound = GameObject.Find("Sounds").GetComponent<Button>();

        if (PlayerPrefs.HasKey("Music"))
        {
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                m_objMusic.image.color = Color.white;
            }
            else
            {
                m_objMusic.image.color = Color.grey;
            }
        }
        else
        {
            // A missing key is saved as on, and the button keeps the tint set in the scene.
            PlayerPrefs.SetInt("Music", 1);
        }

        if (PlayerPrefs.HasKey("Sound"))
        {
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                m_objSound.image.color = Color.white;
            }
            else
            {
                m_objSound.image.color = Color.grey;
            }
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
    }

    public void Update()
    {
    }

    public void ToggleMusic()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            m_objMusic.image.color = Color.grey;
            PlayerPrefs.SetInt("Music", 0);
            // Music stops at once, not at the next scene.
            GameObject.Find("Audio").GetComponent<AudioSource>().Stop();
        }
        else
        {
            m_objMusic.image.color = Color.white;
            PlayerPrefs.SetInt("Music", 1);
            GameObject.Find("Audio").GetComponent<AudioSource>().Play();
        }
    }

    public void ToggleSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            m_objSound.image.color = Color.grey;
            // Sound effects check this key when they play, so nothing else needs to change here.
            PlayerPrefs.SetInt("Sound", 0);
        }
        else
        {
            m_objSound.image.color = Color.white;
            PlayerPrefs.SetInt("Sound", 1);
        }
    }

    public void MainMenuButton()
    {
        Application.LoadLevel("Title");
    }
}
