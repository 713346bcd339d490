/*
 * Runs the title screen: applies the saved mute setting on start, toggles it on demand, shows or
 * hides a settings panel, quits on Escape, and loads other scenes or opens web pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NewSplashScript : MonoBehaviour {

    public Button botSound;
    public GameObject panelSettings;
    private Sprite mySprite;
    public Sprite sonido_on;
    public Sprite sonido_off;

    void Start(){

        // "volume" defaults to 1, so sound stays on until Sonido first stores 0.
        if(PlayerPrefs.GetInt("volume", 1) == 0){
            botSound.image.sprite = sonido_off;
            AudioListener.volume = 0;
        }
        // The panel starts hidden whatever its state in the scene.
        panelSettings.SetActive (false);
        
    }

    void Update(){
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void StorePulsado(){
        AudioManager.instance.menuClick_Play();
        SceneManager.LoadScene("Shop_Ropa");        
    }

    public void PlayPulsado(){
        AudioManager.instance.menuClick_Play();
        SceneManager.LoadScene("MenuNiveles");
    }

    public void Volver(){
        panelSettings.SetActive(false);
    }

    public void settings(){
        panelSettings.SetActive(true);
    }

    public void Sonido(){
        if(PlayerPrefs.GetInt("volume", 1) == 0){
            PlayerPrefs.SetInt ("volume", 1);
            botSound.image.sprite = sonido_on;
            AudioListener.volume = 1;
            // The click plays only after unmuting, since AudioListener.volume 0 would silence it.
            AudioManager.instance.menuClick_Play();
        }else{
            PlayerPrefs.SetInt("volume", 0);
            botSound.image.sprite = sonido_off;
            AudioListener.volume = 0;
        }
        
        
    }

    public void privacy(){
        Application.OpenURL("https://privacy.example/privacy.txt");
    }

    public void rateUs(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bootsoccer");
    }
}
