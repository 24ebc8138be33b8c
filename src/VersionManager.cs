/*
 * Shows build information from the buildinfo text resource in a UI label at start. A separate
 * helper reads a text file under the project's Resources folder line by line, rejoining lines with
 * newline characters and returning an empty string when the file is missing.
 */
using UnityEngine;
using System.IO;

public class VersionManager : MonoBehaviour 
{
    public UILabel m_Text = default(UILabel);


    string m_Version_Word = string.Empty;
	// Use this for initialization
	void Start () 
    {
        m_Text.text = (Resources.Load("buildinfo") as TextAsset).text;
        
	}

    private string LoadTextFile(string fileName)
    {
        string txt = string.Empty;
        string line = string.Empty;

        string path = Application.dataPath + "/Resources/" + fileName;

        StreamReader sr = File.Exists(path) ? new StreamReader(path) : null;
        if (sr == null)
        {
            print("Error : " + path);
            return txt;
        }

        // Newlines go only between lines, so the result has no trailing newline and every line
        // ending becomes "\n".
        line = sr.ReadLine();
        while (line != null)
        {
            txt += line;
            line = sr.ReadLine();
            if (line != null)
                txt += "\n";
        }
        sr.Close();

        return txt;
    }
}
