/*
 * Keeps thirty named progress flags, one per LevelState member. Each flag is held in a public int
 * field and stored in PlayerPrefs under a key spelled the same as the member. The object is kept
 * across scene loads and reads every key into its fields in Awake. SetState sets one field to 1
 * and then writes all thirty fields back and saves. GetState reads straight from PlayerPrefs, so
 * it reports what was last saved rather than the live field. Scene objects such as the light
 * switches call GetState in Awake and call SetState when they are triggered.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelStateManager : MonoBehaviour
{
    /// <summary>
    /// These names match the field names and the key strings, but each pairing is written out by
    /// hand. Adding a flag therefore means a new member, a field, a line in SaveStates and in
    /// LoadStates, and a case in both GetState and SetState. A key string spelled differently in
    /// one place splits that flag into two. Unity stores LevelState values set in the Inspector by
    /// their number, so inserting or reordering members shifts which flag existing components refer
    /// to.
    /// </summary>
    public enum LevelState
    {
        Hub_BeachWoolGate,
        Hub_AnnabelleBox,
        Hub_IceDoorMaze,
        Hub_IceDoorAnnabelle,
        Hub_IceDoorCrab,
        W2_HouseDoor,
        W2_MovingWoolGate,
        W2_2DAreaDoor,
        W3_LighthousePlatform,
        W3_RedLight,
        W3_GreenLight,
        W3_YellowLight,
        W3_SandcastleStairs,
        W3_SinkingSandGate1,
        W3_SinkingSandGate2,
        W4_RainbowRoomGate,
        W4_BedroomPlatform,
        W4_BowlGate,
        W4_WoolGate,
        W4_OutsideGate,
        W4_Bookshelf,
        W5_BoatHirePlatform,
        W5_BowlPlatform,
        W5_RightPlatformLeft,
        W5_RightPlatformRight,
        W5_LeftPlatform,
        W5_TeleportFlamingo,
        W5_TeleportAfterGlassDoors,
        W5_TeleportBeforeGlassDoors,
        W5_TeleportObstacleCourse

    }

    /// <summary>
    /// Each field mirrors one PlayerPrefs key and stays 0 until SetState sets it to 1; nothing in
    /// this class sets one back to 0. The fields show in the Inspector, but Awake overwrites them
    /// from PlayerPrefs. SaveStates writes whatever the fields hold, so a value changed directly by
    /// other code is saved on the next SetState.
    /// </summary>
    public int Hub_BeachWoolGate = 0;
    public int Hub_AnnabelleBox = 0;
    public int Hub_IceDoorMaze = 0;
    public int Hub_IceDoorAnnabelle = 0;
    public int Hub_IceDoorCrab = 0;
    public int W2_HouseDoor = 0;
    public int W2_MovingWoolGate = 0;
    public int W2_2DAreaDoor = 0;
    public int W3_LighthousePlatform = 0;
    public int W3_RedLight = 0;
    public int W3_GreenLight = 0;
    public int W3_YellowLight = 0;
    public int W3_SandcastleStairs = 0;
    public int W3_SinkingSandGate1 = 0;
    public int W3_SinkingSandGate2 = 0;
    public int W4_RainbowRoomGate = 0;
    public int W4_BedroomPlatform = 0;
    public int W4_BowlGate = 0;
    public int W4_WoolGate = 0;
    public int W4_OutsideGate = 0;
    public int W4_Bookshelf = 0;
    public int W5_BoatHirePlatform = 0;
    public int W5_BowlPlatform = 0;
    public int W5_RightPlatformLeft = 0;
    public int W5_RightPlatformRight = 0;
    public int W5_LeftPlatform = 0;
    public int W5_TeleportFlamingo = 0;
    public int W5_TeleportAfterGlassDoors = 0;
    public int W5_TeleportBeforeGlassDoors = 0;
    public int W5_TeleportObstacleCourse = 0;

    /// <summary>
    /// DontDestroyOnLoad applies only to a root GameObject; it keeps this object and its fields
    /// alive when later scenes load. Loading in Awake means the fields hold saved values before any
    /// Start runs. Other objects' Awake may run first, but GetState reads PlayerPrefs itself, so
    /// their checks do not depend on this order.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        LoadStates(); // Load the states at the start
    }

    /// <summary>
    /// Writes every field, not only the one just changed, so after this returns the saved keys
    /// equal the current fields. Example: with all fields at 0, SetState(W3_RedLight) leaves the
    /// key W3_RedLight at 1 and the other twenty-nine keys at 0.
    /// </summary>
    public void SaveStates()
    {
        // Save each state to PlayerPrefs
        PlayerPrefs.SetInt("Hub_BeachWoolGate", Hub_BeachWoolGate);
        PlayerPrefs.SetInt("Hub_AnnabelleBox", Hub_AnnabelleBox);
        PlayerPrefs.SetInt("Hub_IceDoorMaze", Hub_IceDoorMaze);
        PlayerPrefs.SetInt("Hub_IceDoorAnnabelle", Hub_IceDoorAnnabelle);
        PlayerPrefs.SetInt("Hub_IceDoorCrab", Hub_IceDoorCrab);
        PlayerPrefs.SetInt("W2_HouseDoor", W2_HouseDoor);
        PlayerPrefs.SetInt("W2_MovingWoolGate", W2_MovingWoolGate);
        PlayerPrefs.SetInt("W2_2DAreaDoor", W2_2DAreaDoor);
        PlayerPrefs.SetInt("W3_LighthousePlatform", W3_LighthousePlatform);
        PlayerPrefs.SetInt("W3_RedLight", W3_RedLight);
        PlayerPrefs.SetInt("W3_GreenLight", W3_GreenLight);
        PlayerPrefs.SetInt("W3_YellowLight", W3_YellowLight);
        PlayerPrefs.SetInt("W3_SandcastleStairs", W3_SandcastleStairs);
        PlayerPrefs.SetInt("W3_SinkingSandGate1", W3_SinkingSandGate1);
        PlayerPrefs.SetInt("W3_SinkingSandGate2", W3_SinkingSandGate2);
        PlayerPrefs.SetInt("W4_RainbowRoomGate", W4_RainbowRoomGate);
        PlayerPrefs.SetInt("W4_BedroomPlatform", W4_BedroomPlatform);
        PlayerPrefs.SetInt("W4_BowlGate", W4_BowlGate);
        PlayerPrefs.SetInt("W4_WoolGate", W4_WoolGate);
        PlayerPrefs.SetInt("W4_OutsideGate", W4_OutsideGate);
        PlayerPrefs.SetInt("W4_Bookshelf", W4_Bookshelf);
        PlayerPrefs.SetInt("W5_BoatHirePlatform", W5_BoatHirePlatform);
        PlayerPrefs.SetInt("W5_BowlPlatform", W5_BowlPlatform);
        PlayerPrefs.SetInt("W5_RightPlatformLeft", W5_RightPlatformLeft);
        PlayerPrefs.SetInt("W5_RightPlatformRight", W5_RightPlatformRight);
        PlayerPrefs.SetInt("W5_LeftPlatform", W5_LeftPlatform);
        PlayerPrefs.SetInt("W5_TeleportFlamingo", W5_TeleportFlamingo);
        PlayerPrefs.SetInt("W5_TeleportAfterGlassDoors", W5_TeleportAfterGlassDoors);
        PlayerPrefs.SetInt("W5_TeleportBeforeGlassDoors", W5_TeleportBeforeGlassDoors);
        PlayerPrefs.SetInt("W5_TeleportObstacleCourse", W5_TeleportObstacleCourse);

        // Without this call Unity writes PlayerPrefs at a normal quit, so progress set just before
        // a crash or forced close would be lost.
        PlayerPrefs.Save(); // Ensure PlayerPrefs are written to disk
    }

    /// <summary>
    /// A missing key reads as 0, so a fresh install starts with every flag cleared. This method is
    /// private and runs only from Awake, so the fields are read once per lifetime of this object
    /// and do not pick up PlayerPrefs changes made elsewhere afterward.
    /// </summary>
    private void LoadStates()
    {
        // Load each state from PlayerPrefs
        Hub_BeachWoolGate = PlayerPrefs.GetInt("Hub_BeachWoolGate", 0);
        Hub_AnnabelleBox = PlayerPrefs.GetInt("Hub_AnnabelleBox", 0);
        Hub_IceDoorMaze = PlayerPrefs.GetInt("Hub_IceDoorMaze", 0);
        Hub_IceDoorAnnabelle = PlayerPrefs.GetInt("Hub_IceDoorAnnabelle", 0);
        Hub_IceDoorCrab = PlayerPrefs.GetInt("Hub_IceDoorCrab", 0);
        W2_HouseDoor = PlayerPrefs.GetInt("W2_HouseDoor", 0);
        W2_MovingWoolGate = PlayerPrefs.GetInt("W2_MovingWoolGate", 0);
        W2_2DAreaDoor = PlayerPrefs.GetInt("W2_2DAreaDoor", 0);
        W3_LighthousePlatform = PlayerPrefs.GetInt("W3_LighthousePlatform", 0);
        W3_RedLight = PlayerPrefs.GetInt("W3_RedLight", 0);
        W3_GreenLight = PlayerPrefs.GetInt("W3_GreenLight", 0);
        W3_YellowLight = PlayerPrefs.GetInt("W3_YellowLight", 0);
        W3_SandcastleStairs = PlayerPrefs.GetInt("W3_SandcastleStairs", 0);
        W3_SinkingSandGate1 = PlayerPrefs.GetInt("W3_SinkingSandGate1", 0);
        W3_SinkingSandGate2 = PlayerPrefs.GetInt("W3_SinkingSandGate2", 0);
        W4_RainbowRoomGate = PlayerPrefs.GetInt("W4_RainbowRoomGate", 0);
        W4_BedroomPlatform = PlayerPrefs.GetInt("W4_BedroomPlatform", 0);
        W4_BowlGate = PlayerPrefs.GetInt("W4_BowlGate", 0);
        W4_WoolGate = PlayerPrefs.GetInt("W4_WoolGate", 0);
        W4_OutsideGate = PlayerPrefs.GetInt("W4_OutsideGate", 0);
        W4_Bookshelf = PlayerPrefs.GetInt("W4_Bookshelf", 0);
        W5_BoatHirePlatform = PlayerPrefs.GetInt("W5_BoatHirePlatform", 0);
        W5_BowlPlatform = PlayerPrefs.GetInt("W5_BowlPlatform", 0);
        W5_RightPlatformLeft = PlayerPrefs.GetInt("W5_RightPlatformLeft", 0);
        W5_RightPlatformRight = PlayerPrefs.GetInt("W5_RightPlatformRight", 0);
        W5_LeftPlatform = PlayerPrefs.GetInt("W5_LeftPlatform", 0);
        W5_TeleportFlamingo = PlayerPrefs.GetInt("W5_TeleportFlamingo", 0);
        W5_TeleportAfterGlassDoors = PlayerPrefs.GetInt("W5_TeleportAfterGlassDoors", 0);
        W5_TeleportBeforeGlassDoors = PlayerPrefs.GetInt("W5_TeleportBeforeGlassDoors", 0);
        W5_TeleportObstacleCourse = PlayerPrefs.GetInt("W5_TeleportObstacleCourse", 0);
    }

    /// <summary>
    /// Each case reads its key directly, so the result is the last saved value; because SetState
    /// saves at once, the result matches the field after any SetState call. A key never written
    /// gives 0. Example: on a new save GetState(LevelState.W4_Bookshelf) returns 0, and after
    /// SetState(LevelState.W4_Bookshelf) it returns 1. Callers in this program compare the result
    /// with 0 or 1.
    /// </summary>
    public int GetState(LevelState state)
    {
        switch (state)
        {
            case LevelState.Hub_BeachWoolGate:
                // Each key string here must match the one used in SaveStates and LoadStates.
                // Otherwise this case reads a key that is never written and always returns 0.
                return PlayerPrefs.GetInt("Hub_BeachWoolGate", 0);
            case LevelState.Hub_AnnabelleBox:
                return PlayerPrefs.GetInt("Hub_AnnabelleBox", 0);
            case LevelState.Hub_IceDoorMaze:
                return PlayerPrefs.GetInt("Hub_IceDoorMaze", 0);
            case LevelState.Hub_IceDoorAnnabelle:
                return PlayerPrefs.GetInt("Hub_IceDoorAnnabelle", 0);
            case LevelState.Hub_IceDoorCrab:
                return PlayerPrefs.GetInt("Hub_IceDoorCrab", 0);
            case LevelState.W2_HouseDoor:
                return PlayerPrefs.GetInt("W2_HouseDoor", 0);
            case LevelState.W2_MovingWoolGate:
                return PlayerPrefs.GetInt("W2_MovingWoolGate", 0);
            case LevelState.W2_2DAreaDoor:
                return PlayerPrefs.GetInt("W2_2DAreaDoor", 0);
            case LevelState.W3_LighthousePlatform:
                return PlayerPrefs.GetInt("W3_LighthousePlatform", 0);
            case LevelState.W3_RedLight:
                return PlayerPrefs.GetInt("W3_RedLight", 0);
            case LevelState.W3_GreenLight:
                return PlayerPrefs.GetInt("W3_GreenLight", 0);
            case LevelState.W3_YellowLight:
                return PlayerPrefs.GetInt("W3_YellowLight", 0);
            case LevelState.W3_SandcastleStairs:
                return PlayerPrefs.GetInt("W3_SandcastleStairs", 0);
            case LevelState.W3_SinkingSandGate1:
                return PlayerPrefs.GetInt("W3_SinkingSandGate1", 0);
            case LevelState.W3_SinkingSandGate2:
                return PlayerPrefs.GetInt("W3_SinkingSandGate2", 0);
            case LevelState.W4_RainbowRoomGate:
                return PlayerPrefs.GetInt("W4_RainbowRoomGate", 0);
            case LevelState.W4_BedroomPlatform:
                return PlayerPrefs.GetInt("W4_BedroomPlatform", 0);
            case LevelState.W4_BowlGate:
                return PlayerPrefs.GetInt("W4_BowlGate", 0);
            case LevelState.W4_WoolGate:
                return PlayerPrefs.GetInt("W4_WoolGate", 0);
            case LevelState.W4_OutsideGate:
                return PlayerPrefs.GetInt("W4_OutsideGate", 0);
            case LevelState.W4_Bookshelf:
                return PlayerPrefs.GetInt("W4_Bookshelf", 0);
            case LevelState.W5_BoatHirePlatform:
                return PlayerPrefs.GetInt("W5_BoatHirePlatform", 0);
            case LevelState.W5_BowlPlatform:
                return PlayerPrefs.GetInt("W5_BowlPlatform", 0);
            case LevelState.W5_RightPlatformLeft:
                return PlayerPrefs.GetInt("W5_RightPlatformLeft", 0);
            case LevelState.W5_RightPlatformRight:
                return PlayerPrefs.GetInt("W5_RightPlatformRight", 0);
            case LevelState.W5_LeftPlatform:
                return PlayerPrefs.GetInt("W5_LeftPlatform", 0);
            case LevelState.W5_TeleportFlamingo:
                return PlayerPrefs.GetInt("W5_TeleportFlamingo", 0);
            case LevelState.W5_TeleportAfterGlassDoors:
                return PlayerPrefs.GetInt("W5_TeleportAfterGlassDoors", 0);
            case LevelState.W5_TeleportBeforeGlassDoors:
                return PlayerPrefs.GetInt("W5_TeleportBeforeGlassDoors", 0);
            case LevelState.W5_TeleportObstacleCourse:
                return PlayerPrefs.GetInt("W5_TeleportObstacleCourse", 0);
            // Reached only by an int cast to LevelState that matches no member; such a value is
            // reported as not set.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Sets one field to 1 and then saves all of them. Calling it again for a flag already at 1
    /// rewrites the same values. This class offers no way to set a flag back to 0.
    /// </summary>
    public void SetState(LevelState state)
    {
        switch (state)
        {
            case LevelState.Hub_BeachWoolGate:
                // Only the field changes here; the value reaches PlayerPrefs through SaveStates
                // after the switch.
                Hub_BeachWoolGate = 1;
                break;
            case LevelState.Hub_AnnabelleBox:
                Hub_AnnabelleBox = 1;
                break;
            case LevelState.Hub_IceDoorMaze:
                Hub_IceDoorMaze = 1;
                break;
            case LevelState.Hub_IceDoorAnnabelle:
                Hub_IceDoorAnnabelle = 1;
                break;
            case LevelState.Hub_IceDoorCrab:
                Hub_IceDoorCrab = 1;
                break;
            case LevelState.W2_HouseDoor:
                W2_HouseDoor = 1;
                break;
            case LevelState.W2_MovingWoolGate:
                W2_MovingWoolGate = 1;
                break;
            case LevelState.W2_2DAreaDoor:
                W2_2DAreaDoor = 1;
                break;
            case LevelState.W3_LighthousePlatform:
                W3_LighthousePlatform = 1;
                break;
            case LevelState.W3_RedLight:
                W3_RedLight = 1;
                break;
            case LevelState.W3_GreenLight:
                W3_GreenLight = 1;
                break;
            case LevelState.W3_YellowLight:
                W3_YellowLight = 1;
                break;
            case LevelState.W3_SandcastleStairs:
                W3_SandcastleStairs = 1;
                break;
            case LevelState.W3_SinkingSandGate1:
                W3_SinkingSandGate1 = 1;
                break;
            case LevelState.W3_SinkingSandGate2:
                W3_SinkingSandGate2 = 1;
                break;
            case LevelState.W4_RainbowRoomGate:
                W4_RainbowRoomGate = 1;
                break;
            case LevelState.W4_BedroomPlatform:
                W4_BedroomPlatform = 1;
                break;
            case LevelState.W4_BowlGate:
                W4_BowlGate = 1;
                break;
            case LevelState.W4_WoolGate:
                W4_WoolGate = 1;
                break;
            case LevelState.W4_OutsideGate:
                W4_OutsideGate = 1;
                break;
            case LevelState.W4_Bookshelf:
                W4_Bookshelf = 1;
                break;
            case LevelState.W5_BoatHirePlatform:
                W5_BoatHirePlatform = 1;
                break;
            case LevelState.W5_BowlPlatform:
                W5_BowlPlatform = 1;
                break;
            case LevelState.W5_RightPlatformLeft:
                W5_RightPlatformLeft = 1;
                break;
            case LevelState.W5_RightPlatformRight:
                W5_RightPlatformRight = 1;
                break;
            case LevelState.W5_LeftPlatform:
                W5_LeftPlatform = 1;
                break;
            case LevelState.W5_TeleportFlamingo:
                W5_TeleportFlamingo = 1;
                break;
            case LevelState.W5_TeleportAfterGlassDoors:
                W5_TeleportAfterGlassDoors = 1;
                break;
            case LevelState.W5_TeleportBeforeGlassDoors:
                W5_TeleportBeforeGlassDoors = 1;
                break;
            case LevelState.W5_TeleportObstacleCourse:
                W5_TeleportObstacleCourse = 1;
                break;

        }
        // Runs after the switch even when no case matched, so an out-of-range value still causes a
        // full write and save.
        SaveStates();
    }
}
