using UnityEngine;
using System.IO;

public class VersionManager : MonoBehaviour 
{
    public UILabel m_Text = default(UILabel);


    string m_Version_Word = string.Empty;
	// Use this for initialization
	void Start () 
    {
        // Shows Resources/buildinfo. If the asset is missing, the as-cast yields null and .text
        // throws.
        m_Text.text = (Resources.Load("buildinfo") as TextAsset).text;
        
	}

    /// <summary>
    /// Joins the lines with "\n" and leaves no trailing newline.
    /// </summary>
    private string LoadTextFile(string fileName)
    {
        string txt = string.Empty;
        string line = string.Empty;

        StreamReader sr = File.Exists(Application.dataPath + "/Resources/" + fileName) ? new StreamReader(Application.dataPath + "/Resources/" + fileName) : null;
        if (sr == null)
        {
            print("Error : " + Application.dataPath + "/Resources/" + fileName);
            return txt;
        }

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
