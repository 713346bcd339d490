/*
 * Runs a shop scene where coins saved in PlayerPrefs buy outfits. Ownership of each outfit is
 * stored as a 0/1 int array under "EquipacionesArray" through PlayerPrefsX, and a row of players
 * slides to the selected one. Start loads coins, the equipped player and country, prices and
 * ownership, then refreshes the price labels, button alpha and equipped marker. The button
 * handlers set modoTemporal and itemTemporal, which comprarPulsado and equiparPulsado later read,
 * so a selection has to happen before a buy or an equip. Update eases the player row toward
 * posFin, which girarTienda sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopController : MonoBehaviour {

    public GameObject barraJugadores;
    public GameObject barraEquipacion;
    public Scrollbar sb;

    private int numJugadores = 3;
    /// <summary>
    /// Must match the length of nombrePaises, and preciosRopa and buttonsRopa need at least this
    /// many entries, because loops index all of them with the same i.
    /// </summary>
    private int numEquipaciones = 11;

    //ARRAY DE RERENCIAS DE ROPA
    private int[] arrayOfRopa;
    //ARRAY DE RERENCIAS DE JUGADOR
    private int[] arrayOfJugador;

    //ARRAYS DE PRECIOS
    private int[] arrayPreciosRopa;
    private int[] arrayPreciosJugador;

    public Button[] buttonsRopa;
    public Button[] buttonsJugador;


    //VARIABLES TEMPORALES
    private int jugadorActual;
    private string paisActual;
    /// <summary>
    /// 0 means the outfit bar is active and 1 means the player bar is active; only mode 0 buys or
    /// equips.
    /// </summary>
    private int modoTemporal;
    /// <summary>
    /// Index of the last outfit or player tapped, read later by comprarPulsado and equiparPulsado.
    /// </summary>
    private int itemTemporal;

    
    private int monedasTotales;
    public Text monedasTotalesText;

    public GameObject comprar;

    public Text[] preciosRopa;
    public Text[] preciosJugador;

    private string[] nombrePaises = new string[11] {"Basic", "Italia", "Francia", "Alemania", "Japon", "Espana", "Metal", "Art", "Cyber", "Supreme", "IronMan" };
    //Jugador esta corriendo
    public GameObject Jugador;

    //Jugadores
    public GameObject Alex;
    public GameObject Cristiano;
    public GameObject Messi;
    public GameObject Jugadores;
    /// <summary>
    /// posIni is the row's current position and posFin is its target; they start equal, so Update
    /// moves nothing until girarTienda changes posFin.
    /// </summary>
    private Vector3 posIni;
    private Vector3 posFin;

    public Sprite jugadorOff;
    public Sprite jugadorOn;
    public Sprite equipacionOff;
    public Sprite equipacionOn;

    void Start()
    {
        if (PlayerPrefs.GetInt("volume", 1) == 0) AudioListener.volume = 0f;
        comprar.SetActive(false);

        monedasTotales = PlayerPrefs.GetInt("monedasTotales", 0);
        actualizaMonedas();

        jugadorActual = PlayerPrefs.GetInt("jugador", 0);
        paisActual = PlayerPrefs.GetString("pais", "Basic" );

        arrayOfRopa = PlayerPrefsX.GetIntArray("EquipacionesArray");
        arrayOfJugador = new int[numJugadores];
        // Only player 0 counts as owned; this array is never saved.
        arrayOfJugador[0] = 1;

        posIni = Jugadores.transform.position;
        posFin = Jugadores.transform.position;

        setPrecios();

        //Si no hay nada guardado, todo es 0.
        if (arrayOfRopa.Length == 0)
        {
            // The first run gets 11 zeros with outfit 0 owned, saves them, then reads them back so
            // arrayOfRopa matches storage.
            int[] x = new int[numEquipaciones];
            for (var i = 0; i < numEquipaciones; ++i)
            {
                x[i] = 0;
            }
            x[0] = 1;
            PlayerPrefsX.SetIntArray("EquipacionesArray", x);

            arrayOfRopa = PlayerPrefsX.GetIntArray("EquipacionesArray");
        }

        compruebaArrays();
        compruebaEquipado();

    }

    void actualizaMonedas()
    {
        PlayerPrefs.SetInt("monedasTotales", monedasTotales);
        monedasTotalesText.text = "" + monedasTotales;
    }


    void setPrecios()
    {
        //Precios Camisetas
        arrayPreciosRopa = new int[numEquipaciones];

        for (var i = 0; i < numEquipaciones; ++i)
        {
            arrayPreciosRopa[i] = 0;
        }

        arrayPreciosRopa[0] = 800;
        arrayPreciosRopa[1] = 1500;
        arrayPreciosRopa[2] = 1500;
        arrayPreciosRopa[3] = 1500;
        arrayPreciosRopa[4] = 1500;
        arrayPreciosRopa[5] = 1500;
        arrayPreciosRopa[6] = 2000;
        arrayPreciosRopa[7] = 2500;
        arrayPreciosRopa[8] = 3000;
        arrayPreciosRopa[9] = 5000;
        arrayPreciosRopa[10] = 7500;


        //setPrecios
        for (var i = 0; i < numEquipaciones; ++i)
        {
            preciosRopa[i].text = "" + arrayPreciosRopa[i];
        }

    }


    void compruebaArrays()
    {
        //arrayOfRopa
        for (var i = 0; i < arrayOfRopa.Length; ++i)
        {
            
            // Any nonzero entry counts as owned: its price label is hidden and its button is made
            // fully opaque.
            if (arrayOfRopa[i] != 0)
            {
                preciosRopa[i].gameObject.SetActive(false);
                Color x = buttonsRopa[i].image.color;
                buttonsRopa[i].image.color = new Color(x.r, x.g, x.b, 1);
            }
        }
    }
  
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("MenuNiveles");
        }

        if (posIni != posFin)
        {
            // Each frame covers a quarter of the remaining distance. From x=0 toward -2 it goes
            // -0.5, then -0.875, and so on; Unity's approximate Vector3 comparison eventually
            // treats the two as equal, which stops the movement.
            Jugadores.transform.position = Vector3.Lerp(posIni, posFin, 0.25f);
            posIni = Jugadores.transform.position;
        }

    }


    //BarraJugadores ON
    public void botonPelosPulsado()
    {
        AudioManager.instance.menuClick_Play();

        barraEquipacion.SetActive(false);
        barraJugadores.SetActive(true);

        modoTemporal = 1;
    }

    //BarraEquipacion ON
    public void botonCamisteasPulsado()
    {
        AudioManager.instance.menuClick_Play();

        barraJugadores.SetActive(false);
        barraEquipacion.SetActive(true);
        // Scrolls the outfit list back to its start each time the bar opens.
        sb.value = 0;
        modoTemporal = 0;
    }


    public void comprarPulsado()
    {
        if(modoTemporal == 0)
        {
            // If there are not enough coins, only the error sound plays and nothing is spent; in
            // mode 1 the method does nothing.
            if (monedasTotales >= arrayPreciosRopa[itemTemporal])
            {
                AudioManager.instance.shopMonedas_Play();
                comprar.SetActive(false);
                    monedasTotales -= arrayPreciosRopa[itemTemporal];
                    actualizaMonedas();
                    equipar(nombrePaises[itemTemporal]);
                    // Ownership is saved after the coins are deducted, then equiparPulsado stores
                    // the country as equipped and moves the marker.
                    arrayOfRopa[itemTemporal] = 1;
                    PlayerPrefsX.SetIntArray("EquipacionesArray", arrayOfRopa);
                    compruebaArrays();
                    equiparPulsado();
            }
            else
            {
                AudioManager.instance.shopError_Play();
            }
        }
    }

    public void compruebaEquipado()
    {

        for (var i = 0; i < arrayOfRopa.Length; ++i)
        {
            // Child 1 of each outfit button is its equipped marker; all are hidden so only one
            // ends up shown.
            buttonsRopa[i].transform.GetChild(1).gameObject.SetActive(false);
        }
            jugadorActual = PlayerPrefs.GetInt("jugador", 0);
        paisActual = PlayerPrefs.GetString("pais", "Basic");

        // The saved country must be one of nombrePaises; IndexOf returns -1 otherwise.
        buttonsRopa[System.Array.IndexOf(nombrePaises, paisActual)].transform.GetChild(1).gameObject.SetActive(true);
        equipar(paisActual);
        girarTienda(jugadorActual);
    }
    public void equiparPulsado()
    {
        AudioManager.instance.menuClick_Play();

        if (modoTemporal == 0)
        {
            for (var i = 0; i < arrayOfRopa.Length; ++i)
            {
                buttonsRopa[i].transform.GetChild(1).gameObject.SetActive(false);
            }
            buttonsRopa[itemTemporal].transform.GetChild(1).gameObject.SetActive(true);
            // The chosen outfit is stored by country name, not index, and compruebaEquipado maps
            // it back with IndexOf.
            PlayerPrefs.SetString("pais", nombrePaises[itemTemporal]);
        }
    }

    public void camisetaPulsado(int numCamiseta)
    {
        AudioManager.instance.menuClick_Play();

            comprar.SetActive(true);
            // Previews the outfit before ownership is checked. itemTemporal is set before
            // equiparPulsado, which reads it.
            equipar(nombrePaises[numCamiseta]);
            itemTemporal = numCamiseta;
            if (arrayOfRopa[numCamiseta] == 1)
            {
                comprar.SetActive(false);
                equiparPulsado();
            }
    }

    public void peloPulsado(int numJugador)
    {
        AudioManager.instance.menuClick_Play();

            comprar.SetActive(true);
        girarTienda(numJugador);

        itemTemporal = numJugador;
        // equiparPulsado only acts in mode 0, so for an owned player this only hides the buy panel
        // and plays the click.
        if (arrayOfJugador[numJugador] == 1)
        {
            comprar.SetActive(false);
            equiparPulsado();
        }

    }

    public void volver()
    {
        AudioManager.instance.menuClick_Play();
        SceneManager.LoadScene("MenuNiveles");
    }

    public void equipar(string pais)
    {
        // Assigns the material at Resources "Paises/<pais>/ropa" to the mesh under the runner's
        // first grandchild; if the load is not a Material, the cast gives null.
        Jugador.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("Paises/"+pais+"/ropa") as Material;
    }
    public void girarTienda(int player)
    {
        // Players sit one unit apart, so player 2 targets x = -2 while y and z keep their current
        // values.
        posFin = new Vector3(-1*player, Jugadores.transform.position.y, Jugadores.transform.position.z);
    }
}
