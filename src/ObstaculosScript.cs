/*
 * Spawns the obstacle layout for the current level when the game scene starts. Start reads the
 * level number stored under "nivel", which the level menu writes before loading the scene. A
 * switch maps that number to a prefab name loaded from a Resources folder. Some prefabs are
 * instantiated as children of the "Ball_parent_AI" object and others at the scene root, which
 * decides whether the prefab's saved position is read relative to that object or to the world.
 * Levels with no case, such as 1, spawn nothing.
 */
using UnityEngine;

public class ObstaculosScript : MonoBehaviour {

    private int nivel_actual;

    // Use this for initialization
    void Start () {
        // Defaults to 1 when nothing is stored, and level 1 has no case, so that start has no
        // obstacle.
        nivel_actual = PlayerPrefs.GetInt("nivel", 1);
        GameObject obstaculo;
        // Looked up before the switch for every level, so the scene must contain an object with
        // this exact name even when the chosen case spawns at the root; otherwise reading
        // .transform throws.
        Transform behindpos = GameObject.Find("Ball_parent_AI").transform;


        switch (nivel_actual) {
            case 2:
                // Passing behindpos as parent makes the prefab's saved position a local offset
                // from that object, so the obstacle moves with Ball_parent_AI.
                obstaculo = Instantiate(Resources.Load("Barrera_1_1", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 3:
                obstaculo = Instantiate(Resources.Load("Barrera_1_2", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 4:
                // No parent here: the prefab's saved position is used as a world position. Every
                // case that uses a Barrera_Porteria prefab spawns it this way.
                obstaculo = Instantiate(Resources.Load("Barrera_Porteria_0_1", typeof(GameObject))) as GameObject;
                break;

            case 5:
                obstaculo = Instantiate(Resources.Load("Barrera_1_3", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 6:
                obstaculo = Instantiate(Resources.Load("Barrera_Porteria_1_0", typeof(GameObject))) as GameObject;
                break;

            case 7:
                // Barrera_4_1 is spawned at the root for level 7 but under behindpos for levels 15
                // and 31, so the same prefab lands in different places depending on the level.
                obstaculo = Instantiate(Resources.Load("Barrera_4_1", typeof(GameObject))) as GameObject;
                break;

            case 8:
                obstaculo = Instantiate(Resources.Load("Barrera_Porteria_3_1", typeof(GameObject))) as GameObject;
                break;

            case 9:
                obstaculo = Instantiate(Resources.Load("Barrera_2_1", typeof(GameObject))) as GameObject;
                break;

            case 10:
                // Cases reuse prefab names: Barrera_3_3 appears at the root for levels 20, 35 and
                // 39 and under behindpos for level 29.
                obstaculo = Instantiate(Resources.Load("Barrera_3_2", typeof(GameObject))) as GameObject;
                break;

            case 11:
                obstaculo = Instantiate(Resources.Load("Barrera_2_3", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 12:
                obstaculo = Instantiate(Resources.Load("Barrera_2_2", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 13:
                obstaculo = Instantiate(Resources.Load("Barrera_5_3", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 14:
                obstaculo = Instantiate(Resources.Load("Barrera_1_1", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 15:
                obstaculo = Instantiate(Resources.Load("Barrera_4_1", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 16:
                obstaculo = Instantiate(Resources.Load("Barrera_1_2", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 17:
                obstaculo = Instantiate(Resources.Load("Barrera_2_2", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 18:
                obstaculo = Instantiate(Resources.Load("Barrera_1_3", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 19:
                obstaculo = Instantiate(Resources.Load("Barrera_2_4", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 20:
                obstaculo = Instantiate(Resources.Load("Barrera_3_3", typeof(GameObject))) as GameObject;
                break;

            case 21:
                // Levels 6, 21 and 32 spawn the same Barrera_Porteria_1_0 obstacle; levels 22 and
                // 34 share Barrera_Porteria_1_1.
                obstaculo = Instantiate(Resources.Load("Barrera_Porteria_1_0", typeof(GameObject))) as GameObject;
                break;

            case 22:
                obstaculo = Instantiate(Resources.Load("Barrera_Porteria_1_1", typeof(GameObject))) as GameObject;
                break;

            case 23:
                obstaculo = Instantiate(Resources.Load("Barrera_4_3", typeof(GameObject))) as GameObject;
                break;

            case 24:
                // The _I, _C and _D suffixes name separate prefabs; a name not found in Resources
                // makes Resources.Load return null and Instantiate fail.
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_I", typeof(GameObject))) as GameObject;
                break;

            case 25:
                obstaculo = Instantiate(Resources.Load("Barrera_5_4", typeof(GameObject))) as GameObject;
                break;

            case 26:
                obstaculo = Instantiate(Resources.Load("Barrera_2_1", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 27:
                // Barrera_5_1 is used only here, at level 27.
                obstaculo = Instantiate(Resources.Load("Barrera_5_1", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 28:
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_C", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 29:
                obstaculo = Instantiate(Resources.Load("Barrera_3_3", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 30:
                obstaculo = Instantiate(Resources.Load("Barrera_5_4", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 31:
                obstaculo = Instantiate(Resources.Load("Barrera_4_1", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 32:
                obstaculo = Instantiate(Resources.Load("Barrera_Porteria_1_0", typeof(GameObject))) as GameObject;
                break;

            case 33:
                // Levels 33, 42 and 46 all use Barrera_2_2_D, but only 42 and 46 parent it to
                // behindpos.
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_D", typeof(GameObject))) as GameObject;
                break;

            case 34:
                obstaculo = Instantiate(Resources.Load("Barrera_Porteria_1_1", typeof(GameObject))) as GameObject;
                break;

            case 35:
                obstaculo = Instantiate(Resources.Load("Barrera_3_3", typeof(GameObject))) as GameObject;
                break;

            case 36:
                obstaculo = Instantiate(Resources.Load("Barrera_5_3", typeof(GameObject))) as GameObject;
                break;

            case 37:
                obstaculo = Instantiate(Resources.Load("Barrera_2_4", typeof(GameObject))) as GameObject;
                break;

            case 38:
                obstaculo = Instantiate(Resources.Load("Barrera_4_3", typeof(GameObject))) as GameObject;
                break;

            case 39:
                obstaculo = Instantiate(Resources.Load("Barrera_3_3", typeof(GameObject))) as GameObject;
                break;

            case 40:
                obstaculo = Instantiate(Resources.Load("Barrera_2_3", typeof(GameObject))) as GameObject;
                break;

            case 41:
                obstaculo = Instantiate(Resources.Load("Barrera_5_4", typeof(GameObject))) as GameObject;
                break;

            case 42:
                // From level 42 through 49, every case parents its obstacle to behindpos.
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_D", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 43:
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_I", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 44:
                obstaculo = Instantiate(Resources.Load("Barrera_5_3", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 45:
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_C", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 46:
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_D", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 47:
                obstaculo = Instantiate(Resources.Load("Barrera_2_2_I", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 48:
                obstaculo = Instantiate(Resources.Load("Barrera_4_3", typeof(GameObject)), behindpos) as GameObject;
                break;

            case 49:
                obstaculo = Instantiate(Resources.Load("Barrera_5_4", typeof(GameObject)), behindpos) as GameObject;
                break;


            // Level 50 is an explicit empty case, so it gets no obstacle, the same result as any
            // number without a case.
            case 50:
                //nothing
                break;

        }

    }
}
