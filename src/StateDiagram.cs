/*
 * Drives scene changes between the game's screens through one static state value and one static
 * MoveState call. A caller asks for a target state. MoveState checks the pair of current and
 * target state against a fixed set of allowed moves, destroys the current screen's objects by
 * name, and loads the next scene, additively in most branches. gameState changes, and MoveState
 * returns true, only when the target scene can be loaded. A pair not listed logs "Unknown State"
 * and returns false without changing anything.
 */
using UnityEngine;

public class StateDiagram : MonoBehaviour
{
    /// <summary>
    /// StartPage is set to 0 explicitly, and the rest follow as 1 to 5 in order, from StartGame to
    /// GameInfo.
    /// </summary>
    public enum GameState
    {
        StartPage = 0,
        StartGame,
        LoadGame,
        PlayGame,
        UpgradeStore,
		GameInfo
    };

    /// <summary>
    /// Static, so every caller and every StateDiagram instance shares one value. As an enum field
    /// it starts at its zero value, StartPage, so the first valid moves are the ones out of
    /// StartPage.
    /// </summary>
    public static GameState gameState;

    /// <summary>
    /// Only logs. gameState is not reset here, so it keeps whatever the static field already holds
    /// when this scene starts.
    /// </summary>
    void Start()
    {
        Debug.Log("StateDiagram @ StartPage");
    }

    /// <summary>
    /// Each allowed move is one pair of current and next state. A move that loads a scene runs its
    /// steps in a fixed order: destroy the objects of the screen being left, check the target with
    /// CanStreamedLevelBeLoaded, then set gameState and load it. If that check fails, the destroyed
    /// objects stay gone and gameState is unchanged. Control then falls through to the "Unknown
    /// State" log and a false result.
    /// </summary>
    public static bool MoveState(GameState nextState)
    {
        if (gameState == GameState.StartPage && nextState == GameState.StartGame)
        {
            Debug.Log("Moving to StartApalanjiaoGarage");
            // A new game clears saved progress first: XMLCaveReader.ResetFiles deletes
            // caveselection.xml, so the next ReadSelection falls back to the built-in default
            // caves.
            XMLCaveReader.ResetFiles ();
			XMLMoneyReader.ResetFiles ();
			XMLRobotReader.ResetFiles ();
            // These objects are removed by name because the next scene is loaded additively, and
            // additive loading keeps every object of the current scene, including its Main Camera.
            Destroy(GameObject.Find("Background"));
            Destroy(GameObject.Find("LoadButton"));
            Destroy(GameObject.Find("Main Camera"));
            Destroy(GameObject.Find("NewButton"));
            Destroy(GameObject.Find("UpgradeStore"));
            Destroy(GameObject.Find("ConfirmButton"));
            Destroy(GameObject.Find("CancelButton"));
            Destroy(GameObject.Find("ConfirmMessage"));
            Destroy(GameObject.Find("ConfirmScreen"));
            Destroy(GameObject.Find("ButtonInfo"));
            Destroy(GameObject.Find("Trans_door_L"));
            Destroy(GameObject.Find("Trans_door_R"));
            Destroy (GameObject.Find ("facebook"));

            if (Application.CanStreamedLevelBeLoaded("UpgradeStorePage"))
            {
                // A new game goes to the upgrade store, so the state recorded is UpgradeStore, not
                // StartGame. From there, StartGame is the move that leads on to stage selection.
                gameState = GameState.UpgradeStore;
                Application.LoadLevelAdditive("UpgradeStorePage");
                return true;
            }
        }
        else if (gameState == GameState.StartPage && nextState == GameState.LoadGame)
        {
            // Tears down the same start-page objects as a new game, but calls no ResetFiles, so
            // the saved files stay on disk.
            Debug.Log("Moving to LoadGame");
            Destroy(GameObject.Find("Background"));
            Destroy(GameObject.Find("LoadButton"));
            Destroy(GameObject.Find("Main Camera"));
            Destroy(GameObject.Find("NewButton"));
            Destroy(GameObject.Find("UpgradeStore"));
            Destroy(GameObject.Find("ConfirmButton"));
            Destroy(GameObject.Find("CancelButton"));
            Destroy(GameObject.Find("ConfirmMessage"));
            Destroy(GameObject.Find("ConfirmScreen"));
            Destroy(GameObject.Find("ButtonInfo"));
            Destroy(GameObject.Find("Trans_door_L"));
            Destroy(GameObject.Find("Trans_door_R"));
            Destroy (GameObject.Find ("facebook"));
            if (Application.CanStreamedLevelBeLoaded("StageSelect"))
            {
                gameState = GameState.LoadGame;
                Application.LoadLevelAdditive("StageSelect");
                return true;
            }
        }
        else if ((gameState == GameState.StartGame && nextState == GameState.PlayGame)
            || (gameState == GameState.LoadGame && nextState == GameState.PlayGame)
            || (gameState == GameState.UpgradeStore && nextState == GameState.PlayGame))
        {
            // These three moves only log. No scene is loaded and gameState is not changed here,
            // and control goes on to the end of the method.
            Debug.Log("Moving to PlayGame");
        }
        else if (gameState == GameState.PlayGame && nextState == GameState.UpgradeStore)
        {
            // LoadLevel without Additive replaces the whole current scene, so unlike the other
            // branches nothing is destroyed by name first.
            Debug.Log("Moving to UpgradeStore");
            if (Application.CanStreamedLevelBeLoaded("UpgradeStorePage"))
            {
                gameState = GameState.UpgradeStore;
                Application.LoadLevel("UpgradeStorePage");
                return true;
            }
        }
        else if (gameState == GameState.StartPage && nextState == GameState.UpgradeStore)
        {
            // Same teardown and target as the StartGame move, but no saved files are reset.
            Debug.Log("Moving to UpgradeStore");
            Destroy(GameObject.Find("Background"));
            Destroy(GameObject.Find("LoadButton"));
            Destroy(GameObject.Find("Main Camera"));
            Destroy(GameObject.Find("NewButton"));
            Destroy(GameObject.Find("UpgradeStore"));
            Destroy(GameObject.Find("ConfirmButton"));
            Destroy(GameObject.Find("CancelButton"));
            Destroy(GameObject.Find("ConfirmMessage"));
            Destroy(GameObject.Find("ConfirmScreen"));
            Destroy(GameObject.Find("ButtonInfo"));
            Destroy(GameObject.Find("Trans_door_L"));
            Destroy(GameObject.Find("Trans_door_R"));
            Destroy (GameObject.Find ("facebook"));
            if (Application.CanStreamedLevelBeLoaded("UpgradeStorePage"))
            {
                gameState = GameState.UpgradeStore;
                Application.LoadLevelAdditive("UpgradeStorePage");
                return true;
            }
        }
        else if (gameState == GameState.UpgradeStore && nextState == GameState.StartGame)
        {
            // Removes the store screen's objects by name before StageSelect is added on top, for
            // the same additive-loading reason as the start-page moves.
            Debug.Log("Moving to StartGameCibaiStageselect");
            Destroy(GameObject.Find("Main Camera"));
            Destroy(GameObject.Find("ButtonConfirm"));
            Destroy(GameObject.Find("ButtonUnlock"));
            Destroy(GameObject.Find("garage_gui"));
            Destroy(GameObject.Find("Img_Active01"));
            Destroy(GameObject.Find("Img_Active02"));
            Destroy(GameObject.Find("Img_Active03"));
            Destroy(GameObject.Find("name_destroyerd12"));
            Destroy(GameObject.Find("name_destroyerdx"));
            Destroy(GameObject.Find("name_fighterxx1"));
            Destroy(GameObject.Find("name_fighterxx2"));
            Destroy(GameObject.Find("name_gunnerM1"));
            Destroy(GameObject.Find("name_gunnerM2"));
            Destroy(GameObject.Find("name_martin404"));
            Destroy(GameObject.Find("name_obsidianf113"));
            Destroy(GameObject.Find("name_poseidonp8"));
            Destroy(GameObject.Find("name_shadowv3"));
            Destroy(GameObject.Find("name_silverboltiv"));
            Destroy(GameObject.Find("name_stingrayf2"));
            Destroy(GameObject.Find("Point light"));
            Destroy(GameObject.Find("Robot_Destroyer01"));
            Destroy(GameObject.Find("Robot_Destroyer02"));
            Destroy(GameObject.Find("Robot_Destroyer03"));
            Destroy(GameObject.Find("Robot_Destroyer0400"));
            Destroy(GameObject.Find("Robot_Fighter01"));
            Destroy(GameObject.Find("Robot_Fighter02"));
            Destroy(GameObject.Find("Robot_Fighter03"));
            Destroy(GameObject.Find("Robot_Fighter04"));
            Destroy(GameObject.Find("Robot_Ranger01"));
            Destroy(GameObject.Find("Robot_Ranger02"));
            Destroy(GameObject.Find("Robot_Ranger0300"));
            Destroy(GameObject.Find("Robot_Ranger04"));
            Destroy(GameObject.Find("Purchase Price"));
            Destroy(GameObject.Find("Total Money"));
            Destroy (GameObject.Find ("facebook"));
            if (Application.CanStreamedLevelBeLoaded("StageSelect"))
            {
                // The state recorded is LoadGame, the same value the StartPage-to-LoadGame move
                // sets, so both ways into StageSelect leave PlayGame as the next allowed move.
                gameState = GameState.LoadGame;
                Application.LoadLevelAdditive("StageSelect");
                return true;
            }
        } else if (gameState == GameState.StartPage && nextState == GameState.GameInfo) {
            // The teardown list here is shorter than in the other start-page moves and keeps
            // Trans_door_L and Trans_door_R. The return move to StartPage then destroys those two
            // doors along with the Credit objects.
            Debug.Log("Moving to Credit");
            Destroy(GameObject.Find("Background"));
            Destroy(GameObject.Find("LoadButton"));
            Destroy(GameObject.Find("Main Camera"));
            Destroy(GameObject.Find("NewButton"));
            Destroy(GameObject.Find("UpgradeStore"));
            Destroy(GameObject.Find("ConfirmButton"));
            Destroy(GameObject.Find("CancelButton"));
            Destroy(GameObject.Find("ConfirmMessage"));
            Destroy(GameObject.Find("ConfirmScreen"));
            Destroy(GameObject.Find("ButtonInfo"));
            if (Application.CanStreamedLevelBeLoaded("Credit"))
            {               
                gameState = GameState.GameInfo;
                Application.LoadLevelAdditive("Credit");
                return true;
            }
        } else if (gameState == GameState.GameInfo && nextState == GameState.StartPage) {
            // gameState goes back to StartPage, so the start-page moves become valid again once
            // the StartPage scene is added.
            Debug.Log("Moving to MainMenu");
			Destroy (GameObject.Find ("ButtonBack"));
			Destroy (GameObject.Find ("Credit"));
            Destroy(GameObject.Find("Main Camera"));
			Destroy(GameObject.Find("Trans_door_L"));
			Destroy(GameObject.Find("Trans_door_R"));
            if (Application.CanStreamedLevelBeLoaded("StartPage"))
            {
                gameState = GameState.StartPage;
                Application.LoadLevelAdditive("StartPage");
                return true;
            }
		}

        // Reached by every pair not matched above, by the three PlayGame moves, and by any branch
        // whose target scene could not be loaded.
        Debug.Log("Unknown State");
        return false;
    }
}
