/*
 * Builds the level-select screen from saved progress and routes button presses to other scenes.
 * Awake reads two PlayerPrefs values: a 50-entry star array and the count of unlocked levels. It
 * matches 50 tagged scene objects to slots by their "Level (n)" names and dims every slot. It then
 * restores full opacity, interactivity and star sprites for the unlocked ones. cargarNivel later
 * parses the pressed button's own name back into a level number and stores it under "nivel" before
 * loading the game scene, so button names are the link between the two halves. The remaining
 * handlers play a click and switch scenes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MenuLevelsScript : MonoBehaviour
{
    public Text monedasTotales;
    /// <summary>
    /// Count of unlocked levels, defaulting to 1 so level 1 is open when nothing has been saved.
    /// </summary>
    private int nivelTotal;
    private GameObject[] buttons;
    private float currentOpacity;
    private Sprite mySprite;
    private int[] arrayOfIntsRecibido;
    public Sprite star_true;
    public Sprite star_false;

    public GameObject MENUIPHONEX;
    public GameObject MenuNormal;

    private void Awake(){
        AudioManager.instance.musicaMenu_Play();

        arrayOfIntsRecibido = PlayerPrefsX.GetIntArray("EstrellasArray");
            // An empty array means nothing was saved yet; 50 zeros are stored and re-read so that
            // indexes below nivelTotal exist.
            if (arrayOfIntsRecibido.Length == 0) {
                int[] arrayOfInts = new int[50];
                for (int index = 0; index < arrayOfInts.Length; index++) {
                    arrayOfInts [index] = 0;
                }
                PlayerPrefsX.SetIntArray ("EstrellasArray", arrayOfInts);
                arrayOfIntsRecibido = PlayerPrefsX.GetIntArray("EstrellasArray");
            }
        
        nivelTotal = PlayerPrefs.GetInt("nivelTotal",1);
        
        //creando los botones
        GameObject[] levels = GameObject.FindGameObjectsWithTag("Levels");
        buttons = new GameObject[50];
        for (int i = 0; i < 50; i++)
        {   
            for (int j = 0; j < 50; j++)
            {
                int suma = i + 1;
                string imageName = "Level (" + suma + ")";

                // Example: i = 6 looks for "Level (7)" and stores it in buttons[6]; all its images
                // drop to alpha 0.4 until the unlock loop below restores them.
                if(levels[j].name == imageName){
                    buttons[i] = levels[j];
                    for(int k = 0; k < buttons[i].GetComponentsInChildren<Image>().Length; k++){
                        buttons[i].GetComponentsInChildren<Image>()[k].color = new Color (1f, 1f, 1f, 0.4f);
                    }
                }
            }
        }

        for (int i = 0; i<nivelTotal; i++)
        {
            buttons[i].GetComponent<Button>().interactable = true;
            for(int j = 0; j < buttons[i].GetComponentsInChildren<Image>().Length; j++){
                buttons[i].GetComponentsInChildren<Image>()[j].color = new Color (1f, 1f, 1f, 1f);
            }
            buttons[i].transform.GetChild(1).gameObject.SetActive(true);
            Debug.Log(arrayOfIntsRecibido[i]);
            // Stars fill from child 2 of the container backward: one star sets child 2, two add
            // child 1, three add child 0. Values outside 0 to 3 change no star.
            switch (arrayOfIntsRecibido [i]){
                case 0:
                //none
                    break;

                case 1:
                //1a estrella
                    buttons [i].transform.GetChild (2).GetChild (2).gameObject.GetComponent<Image> ().sprite = star_true;
                    break;

                case 2:
                //2 estrellas
                    buttons [i].transform.GetChild (2).GetChild (2).gameObject.GetComponent<Image> ().sprite = star_true;
                    buttons [i].transform.GetChild (2).GetChild (1).gameObject.GetComponent<Image> ().sprite = star_true;
                    break;

                case 3:
                //3 estrellas
                    buttons [i].transform.GetChild (2).GetChild (2).gameObject.GetComponent<Image> ().sprite = star_true;
                    buttons [i].transform.GetChild (2).GetChild (1).gameObject.GetComponent<Image> ().sprite = star_true;
                    buttons [i].transform.GetChild (2).GetChild (0).gameObject.GetComponent<Image> ().sprite = star_true;
                    break;
                
            }
        }
        
        monedasTotales.text = "" + PlayerPrefs.GetInt("monedasTotales",0);
    }

    public void cargarNivel()
    {
        // "Level (7)" becomes "7" after both Replace calls; a name in any other form makes
        // int.Parse throw.
        string name = EventSystem.current.currentSelectedGameObject.name;
       
        name = name.Replace("Level (", "");
        name = name.Replace(")", "");
      
        
        int num = int.Parse(name);
        
        // Level n plays when n <= nivelTotal; with nivelTotal 3, level 3 loads and level 4 plays
        // the error sound.
        if(nivelTotal > num-1)
        {
            PlayerPrefs.SetInt("nivel",num);
            AudioManager.instance.menuClick_Play();
            SceneManager.LoadScene("GameScene");
        }
        else
        {
            AudioManager.instance.shopError_Play();
        }
        

    }

    public void StorePulsado(){
        AudioManager.instance.menuClick_Play();
        SceneManager.LoadScene("Shop_Ropa");        
    }

    public void trainingPulsado(){
        AudioManager.instance.menuClick_Play();
        SceneManager.LoadScene("GameSceneTraining");
    }

    public void homePulsado() {
        AudioManager.instance.menuClick_Play();
        SceneManager.LoadScene("Splash");       
    }

}
