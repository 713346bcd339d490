using UnityEngine;

/// <summary>
/// Plays the game's sounds from any scene. The first copy is kept across scene loads; a later copy
/// (Splash loaded again) removes itself.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioSource menuClick;
    public AudioSource musicaMenu;
    public AudioSource shopError;
    public AudioSource shopMonedas;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void menuClick_Play()
    {
        menuClick.Play();
    }

    // Music already playing is left alone, so opening the menu again doesn't restart it.
    public void musicaMenu_Play()
    {
        if (!musicaMenu.isPlaying)
        {
            musicaMenu.Play();
        }
    }

    public void shopError_Play()
    {
        shopError.Play();
    }

    public void shopMonedas_Play()
    {
        shopMonedas.Play();
    }
}
