/*
 * Persists the high score and level progress as JSON in one file under the persistent data path,
 * and restores them into static fields of ControllerScript and objstart. Save rebuilds the file
 * from those statics, and Load must run before they are read.
 */
using UnityEngine;
using System.IO;

public class SaveLoad : MonoBehaviour {

    //Save data
    public static void Save()
	{
		if (File.Exists(Application.persistentDataPath + "/savedata.dat") == false)
		{
			save saveInRuntime = new save ();
			saveInRuntime.vhighscore = ControllerScript.v_highscore;
			saveInRuntime.LastLevel = objstart.LASTLEVEL;
			saveInRuntime.LastLevelPlayed = objstart.LASTLEVELPLAYED;	
			File.WriteAllText (Application.persistentDataPath + "/savedata.dat", JsonUtility.ToJson (saveInRuntime));
		}
		else
		{		
			save saveInRuntime = new save ();
			if (objstart.LASTLEVEL >= saveInRuntime.LastLevel)
			{
				saveInRuntime.LastLevel = objstart.LASTLEVEL;
			}
			saveInRuntime.LastLevelPlayed = objstart.LASTLEVELPLAYED;

			if (ControllerScript.v_highscore >= saveInRuntime.vhighscore) 
			{
				saveInRuntime.vhighscore = ControllerScript.v_highscore;
			}
			File.WriteAllText (Application.persistentDataPath + "/savedata.dat", JsonUtility.ToJson (saveInRuntime));
		}
	}

	public static void Load()
	{
		if (File.Exists (Application.persistentDataPath + "/savedata.dat")) {
			save saveInRuntime = null;
			try {
				saveInRuntime = JsonUtility.FromJson<save> (File.ReadAllText (Application.persistentDataPath + "/savedata.dat"));
			} catch (System.ArgumentException) {
			}
			if (saveInRuntime == null) {
				saveInRuntime = new save ();
			}
			// Stored values of zero or less are replaced: the high score becomes 0 and both level
			// fields become 1, so a fresh file starts at level 1.
			ControllerScript.v_highscore = saveInRuntime.vhighscore <= 0 ? 0 : saveInRuntime.vhighscore;
			objstart.LASTLEVELPLAYED = saveInRuntime.LastLevelPlayed <= 0 ? 1 : saveInRuntime.LastLevelPlayed;
			objstart.LASTLEVEL = saveInRuntime.LastLevel <= 0 ? 1 : saveInRuntime.LastLevel;
		} 
		else 
		{	
			// With no file yet, a default record is written and the statics keep their current
			// values.
			save saveInRuntime = new save ();
			File.WriteAllText (Application.persistentDataPath + "/savedata.dat", JsonUtility.ToJson (saveInRuntime));
		}
	}
}

[System.Serializable]
internal class save {
	public int vhighscore;
	public int LastLevel;
	public int LastLevelPlayed;
}
