/*
 * Lets a player type a cheat command at runtime. The first Return press opens a text field. The
 * second press closes it and passes the first space-separated word to CheatManager.ReadCheat.
 */
using UnityEngine;

public class GameCheat : MonoBehaviour {

    
    bool bInputCommand = false;

    string stringToEdit = string.Empty;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(Input.GetKeyDown(KeyCode.Return))
        {
            if (bInputCommand)
            {
                bInputCommand = false;
                ParsingCheat();
            }
            else
            {
                bInputCommand = !bInputCommand;
            }                
               
        }
	}

    void OnGUI()
    {
        if(bInputCommand)
        {
            GUIStyle customStyle = new GUIStyle();
            customStyle.fontSize = 30;

            // The field is redrawn on every GUI pass while input mode is on. It sits at mid-height
            // on the left, 300 by 15 pixels, and accepts at most 25 characters.
            stringToEdit = GUI.TextField(new Rect(10, Screen.height / 2, 300, 15), stringToEdit, 25);

        }
       
    }

    void ParsingCheat()
    {
        //textfield에서 strings에 command저장
        string[] strings = stringToEdit.Split(' ');
        // Only the first word is used and anything after the first space is dropped; an empty
        // entry sends nothing, and the text is cleared either way.
        if ((strings.Length > 0) && (strings[0] != null) && (strings[0] != string.Empty))
        {
            CheatManager.ReadCheat(strings[0]);
        }

        stringToEdit = string.Empty;
    }
}
