using UnityEngine;
using UnityEngine.SceneManagement;

public class GameScript : MonoBehaviour
{

    public GameObject panelPausa;
    int nivel_actual;
    int auxRnd;
    GameObject[] publicoHijos;
    GameObject publico;

    // Start is called before the first frame update
    void Start()
    {
        // Defaults to level 1 when no "nivel" key is stored.
        nivel_actual = PlayerPrefs.GetInt("nivel", 1);
    }

    public void volver()
    {
        AudioManager.instance.menuClick_Play();
        SceneManager.LoadScene("MenuNiveles");
    }
    public void restart()
    {
        Debug.Log("Restart pulsado: " + nivel_actual);
        // Writes the level back before reloading so the reloaded scene reads the same value.
        PlayerPrefs.SetInt("nivel", nivel_actual);
        AudioManager.instance.menuClick_Play();
        // Reloads the current scene by name, which resets all scene state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Only shows or hides the panel; time scale is left untouched here.
    /// </summary>
    public void PausaPulsado()
    {
        AudioManager.instance.menuClick_Play();
        //si el panel de pausa está activo (pausa)
        if (panelPausa.activeSelf)
        {
            //desactiva el panel de pausa
            panelPausa.SetActive(false);
            
        }
        else //sino
        {
            //activa el panel de pausa
            panelPausa.SetActive(true);

        }
    }
}
