// The example that plays the Unity host's part: it builds each scene's objects as the scene file
// would hold them, with the scripts of src/ on them, runs them on the engine stand-in (stubs/) and
// feeds them the commands read from standard input: press, key, drag, frames and show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Engine.build = Build;
        Engine.pending = "Splash";
        Engine.Settle();
    }

    // Runs one command, then loads the scene that it asked for.
    public static void Run(string line)
    {
        var words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "press":
                    var button = GameObject.Find(arg)?.GetComponent<Button>();
                    if (button == null)
                    {
                        Engine.Print("no button " + arg);
                        break;
                    }
                    EventSystem.current.currentSelectedGameObject = button.gameObject;
                    button.onClick();
                    break;
                case "key":
                    if (!Enum.TryParse(arg, out KeyCode key))
                    {
                        Engine.Print("no key " + arg);
                        break;
                    }
                    Engine.keys.Add(key);
                    Engine.Frame();
                    Engine.keys.Clear();
                    break;
                case "drag":
                    var p = arg.Split(' ').Select(int.Parse).ToArray();
                    Engine.pressed = Engine.touching = true;
                    Engine.mouse = new Vector3(p[0], p[1], 0);
                    Engine.Frame();
                    Engine.pressed = false;
                    Engine.mouse = new Vector3(p[2], p[3], 0);
                    Engine.Frame();
                    Engine.touching = false;
                    break;
                case "frames":
                    for (int i = int.Parse(arg); i > 0; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "show":
                    var shown = Engine.objects.FirstOrDefault(g => g.name == arg);
                    if (shown == null) Engine.Print("no object " + arg);
                    else Show(shown, "");
                    break;
                default:
                    Engine.Print("unknown command " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            Engine.Print("error " + (e.InnerException ?? e).Message);
        }
        Engine.Settle();
    }

    static void Show(GameObject g, string indent)
    {
        var t = g.transform;
        string line = indent + g.name + (g.activeSelf ? " active (" : " inactive (") + Num(t.position.x) + ", " + Num(t.position.y) + ", " + Num(t.position.z) + ") y " + Num(t.eulerAngles.y);
        var text = g.GetComponent<Text>();
        if (text != null) line += " text \"" + text.text + "\"";
        var image = g.GetComponent<Image>();
        if (image != null) line += " sprite " + image.sprite?.name + " alpha " + Num(image.color.a);
        var button = g.GetComponent<Button>();
        if (button != null) line += " interactable " + button.interactable;
        var scrollbar = g.GetComponent<Scrollbar>();
        if (scrollbar != null) line += " value " + Num(scrollbar.value);
        var body = g.GetComponent<SkinnedMeshRenderer>();
        if (body != null) line += " material " + body.material?.name;
        Engine.Print(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i).gameObject, indent + "  ");
        }
    }

    static string Num(float v) => (Math.Round(v, 2) + 0.0).ToString(CultureInfo.InvariantCulture);

    // The objects of each scene, with their scripts' fields joined and their buttons bound.
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Splash":
                var audio = Make("AudioManager").AddComponent<AudioManager>();
                audio.menuClick = Sound(audio, "menuClick");
                audio.musicaMenu = Sound(audio, "musicaMenu");
                audio.shopError = Sound(audio, "shopError");
                audio.shopMonedas = Sound(audio, "shopMonedas");
                var splash = Make("Splash").AddComponent<NewSplashScript>();
                splash.sonido_on = new Sprite { name = "sonido_on" };
                splash.sonido_off = new Sprite { name = "sonido_off" };
                MakeButton("Play", splash.PlayPulsado);
                MakeButton("Store", splash.StorePulsado);
                MakeButton("Settings", splash.settings);
                splash.panelSettings = Make("Settings panel");
                splash.botSound = MakeButton("Sound", splash.Sonido, splash.panelSettings);
                splash.botSound.image.sprite = splash.sonido_on;
                MakeButton("Privacy", splash.privacy, splash.panelSettings);
                MakeButton("Rate", splash.rateUs, splash.panelSettings);
                MakeButton("Close", splash.Volver, splash.panelSettings);
                break;
            case "MenuNiveles":
                var menu = Make("Levels menu").AddComponent<MenuLevelsScript>();
                menu.monedasTotales = Make("Coins").AddComponent<Text>();
                menu.star_true = new Sprite { name = "star_true" };
                menu.star_false = new Sprite { name = "star_false" };
                for (int i = 1; i <= 50; i++)
                {
                    var level = MakeButton("Level (" + i + ")", menu.cargarNivel).gameObject;
                    level.tag = "Levels";
                    Make("Frame", level).AddComponent<Image>();
                    var number = Make("Number", level);
                    number.AddComponent<Text>().text = "" + i;
                    number.SetActive(false);
                    var stars = Make("Stars", level);
                    for (int s = 1; s <= 3; s++)
                    {
                        Make("Star " + s, stars).AddComponent<Image>().sprite = menu.star_false;
                    }
                }
                MakeButton("Store", menu.StorePulsado);
                MakeButton("Training", menu.trainingPulsado);
                MakeButton("Home", menu.homePulsado);
                break;
            case "GameScene":
            case "GameSceneTraining":
                var game = Make("Game").AddComponent<GameScript>();
                game.gameObject.AddComponent<ObstaculosScript>();
                MakeButton("Pause", game.PausaPulsado);
                game.panelPausa = Make("Pause panel");
                game.panelPausa.SetActive(false);
                MakeButton("Restart", game.restart, game.panelPausa);
                MakeButton("Back", game.volver, game.panelPausa);
                Make("Ball_parent_AI", null, 0, 0, 5);
                Make("Player").AddComponent<JugadorMotionScript>();
                Make("Main Camera", null, 0, 1, -10).tag = "MainCamera";
                Make("Zoom").AddComponent<CamZoom>();
                Make("Ball", null, 0, 0.1f, 2).tag = "ball";
                Make("Trail").AddComponent<FollowTrail>();
                break;
            case "Shop_Ropa":
                var shop = Make("Shop").AddComponent<ShopController>();
                shop.monedasTotalesText = Make("Coins").AddComponent<Text>();
                shop.barraJugadores = Make("Players bar");
                shop.barraJugadores.SetActive(false);
                for (int i = 0; i < 3; i++)
                {
                    int n = i;
                    MakeButton("Player (" + i + ")", () => shop.peloPulsado(n), shop.barraJugadores);
                }
                shop.barraEquipacion = Make("Kits bar");
                shop.sb = Make("Kits scroll", shop.barraEquipacion).AddComponent<Scrollbar>();
                shop.sb.value = 0.5f;
                shop.buttonsRopa = new Button[11];
                shop.preciosRopa = new Text[11];
                for (int i = 0; i < 11; i++)
                {
                    int n = i;
                    var kit = shop.buttonsRopa[i] = MakeButton("Kit (" + i + ")", () => shop.camisetaPulsado(n), shop.barraEquipacion);
                    kit.image.color = new Color(1, 1, 1, 0.5f);
                    shop.preciosRopa[i] = Make("Price", kit.gameObject).AddComponent<Text>();
                    Make("Equipped", kit.gameObject).SetActive(false);
                }
                shop.comprar = MakeButton("Buy", shop.comprarPulsado).gameObject;
                MakeButton("Players", shop.botonPelosPulsado);
                MakeButton("Kits", shop.botonCamisteasPulsado);
                MakeButton("Back", shop.volver);
                shop.Jugador = Make("Runner");
                Make("Body", Make("Model", shop.Jugador)).AddComponent<SkinnedMeshRenderer>();
                shop.Jugadores = Make("Lineup");
                shop.Alex = Make("Alex", shop.Jugadores);
                shop.Cristiano = Make("Cristiano", shop.Jugadores, 1);
                shop.Messi = Make("Messi", shop.Jugadores, 2);
                break;
        }
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static Button MakeButton(string name, Action onClick, GameObject parent = null)
    {
        var g = Make(name, parent);
        g.AddComponent<Image>();
        var button = g.AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    static AudioSource Sound(AudioManager audio, string clip)
    {
        var source = audio.gameObject.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }
}
