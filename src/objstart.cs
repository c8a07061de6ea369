using UnityEngine;
using UnityEngine.SceneManagement;

public class objstart : MonoBehaviour {

	/// <summary>
	/// controller must be set before Nextlevel is called.
	/// </summary>
	public static int GAMEMODE = 1, LASTLEVEL = 1, LASTLEVELPLAYED = 1, CURRENTLEVEL = 1, LoadTheLevel;
	public static bool allEnabled = true;
	public static AudioClip ClickSound;
	public static string LANGUAGE;
	public static GameObject controller;

	public AudioClip Click;//clip set on the prefab

	//a block of levels: from its first level up to the next block's first
	class LevelBlock {
		public int first, count, sideschance;
		public string type, code, en, tr;
		public float startrate, maxrate, seconds;
		public int[] weights;

		public LevelBlock(int first_lb, string type_lb, string code_lb, int count_lb, float startrate_lb, float maxrate_lb, float seconds_lb, int sideschance_lb, int[] weights_lb, string en_lb, string tr_lb){
			first = first_lb;
			type = type_lb;
			code = code_lb;
			count = count_lb;
			startrate = startrate_lb;
			maxrate = maxrate_lb;
			seconds = seconds_lb;
			sideschance = sideschance_lb;
			weights = weights_lb;
			en = en_lb;
			tr = tr_lb;
		}
	}

	//first level, type, object codes, count, start rate, max rate, timer (l5 only), sides chance, weights (one per code), messages
	static readonly LevelBlock[] levels = {
		new LevelBlock (1, "l1", "0", 5, 5f, 9f, 0, 60, new int[] {1}, "SWIPE THE BALLS TO THEIR COLOUR!", "TOPLARI KENDİ RENGİNE KAYDIR!"),
		new LevelBlock (6, "l2", "0", 8, 5.5f, 10f, 0, 60, new int[] {1}, "NOW THEY COME FROM BELOW!", "ŞİMDİ AŞAĞIDAN GELİYORLAR!"),
		new LevelBlock (11, "l1", "06", 10, 6f, 11f, 0, 55, new int[] {4, 1}, "TAP THE MOVING STARS!", "HAREKETLİ YILDIZLARA DOKUN!"),
		new LevelBlock (21, "l2", "05", 10, 6f, 11f, 0, 55, new int[] {4, 1}, "TAP THE SURPRISE PIECES TO OPEN THEM!", "SÜRPRİZ PARÇALARA DOKUNUP AÇ!"),
		new LevelBlock (31, "l1", "01", 12, 6.5f, 12f, 0, 55, new int[] {5, 1}, "DON'T TAP THE BOMBS!", "BOMBALARA DOKUNMA!"),
		new LevelBlock (41, "l2", "02", 12, 6.5f, 12f, 0, 55, new int[] {5, 1}, "TAP THE REVERSER TO SWAP THE SIDES!", "TARAFLARI DEĞİŞTİRMEK İÇİN DÖNDÜRÜCÜYE DOKUN!"),
		new LevelBlock (51, "l1", "07", 12, 7f, 12f, 0, 55, new int[] {6, 1}, "THE R BALL TURNS EVERY PIECE AROUND!", "R TOPU HER PARÇAYI TERSİNE ÇEVİRİR!"),
		new LevelBlock (61, "l0", "0", 10, 5f, 9f, 0, 60, new int[] {1}, "BALLS FROM BOTH ENDS! DON'T LET THEM MEET!", "TOPLAR İKİ UÇTAN! BULUŞMALARINA İZİN VERME!"),
		new LevelBlock (71, "l3", "34", 12, 6f, 11f, 0, 50, new int[] {1, 1}, "TAP 1 ABOVE THE LINE AND 2 BELOW IT!", "1'E ÇİZGİNİN ÜSTÜNDE, 2'YE ALTINDA DOKUN!"),
		new LevelBlock (81, "l4", "34", 12, 6f, 11f, 0, 50, new int[] {1, 1}, "FROM BELOW: TAP 1 ABOVE THE LINE, 2 BELOW!", "AŞAĞIDAN: 1'E ÇİZGİNİN ÜSTÜNDE, 2'YE ALTINDA DOKUN!"),
		new LevelBlock (91, "L6", "34", 14, 6.5f, 12f, 0, 50, new int[] {1, 1}, "DOWN THE MIDDLE: 1 ABOVE THE LINE, 2 BELOW!", "ORTADAN AŞAĞI: 1 ÇİZGİNİN ÜSTÜNDE, 2 ALTINDA!"),
		new LevelBlock (101, "L7", "34", 14, 6.5f, 12f, 0, 50, new int[] {1, 1}, "UP THE MIDDLE: 1 ABOVE THE LINE, 2 BELOW!", "ORTADAN YUKARI: 1 ÇİZGİNİN ÜSTÜNDE, 2 ALTINDA!"),
		new LevelBlock (111, "l5", "02", 6, 6f, 10f, 20, 50, new int[] {5, 1}, "BEAT THE TIMER! SWIPE UP OR TO THE SIDE!", "SÜREYİ YEN! YUKARI YA DA YANA KAYDIR!"),
		new LevelBlock (121, "l1", "01256", 16, 7f, 13f, 0, 55, new int[] {8, 1, 1, 2, 2}, "EVERYTHING TOGETHER!", "HEPSİ BİR ARADA!"),
		new LevelBlock (131, "l2", "01267", 16, 7f, 13f, 0, 55, new int[] {8, 1, 1, 2, 1}, "EVERYTHING TOGETHER, FROM BELOW!", "HEPSİ BİR ARADA, AŞAĞIDAN!"),
		new LevelBlock (141, "l0", "056", 14, 6f, 11f, 0, 60, new int[] {6, 1, 1}, "BOTH ENDS, WITH SURPRISES AND STARS!", "İKİ UÇTAN, SÜRPRİZ VE YILDIZLARLA!"),
		new LevelBlock (151, "l5", "0", 8, 7f, 12f, 22, 50, new int[] {1}, "TIMER AGAIN, FASTER!", "YİNE SÜREYE KARŞI, DAHA HIZLI!"),
		new LevelBlock (161, "l1", "012567", 18, 7.5f, 13f, 0, 50, new int[] {10, 1, 1, 2, 2, 1}, "THE FINAL LEVELS: EVERYTHING!", "SON LEVELLER: HEPSİ!")
	};

	void Awake () {
		// The object survives the scene load in OpenLevel.
		DontDestroyOnLoad (gameObject);
		SelectLevelScript.Levelloader = gameObject;
		ClickSound = Click;
		// Any system language but Turkish gives EN.
		LANGUAGE = (Application.systemLanguage == SystemLanguage.Turkish ? "TR" : "EN");
		//the save is already loaded by LeaderBoardsScript
		CURRENTLEVEL = LASTLEVELPLAYED;
	}

	public void OpenLevel(int level)
	{
		//kept one below the level number, level 1 maps to 0
		LoadTheLevel = level - 1;
		// LoadTheLevel is set before the load, so it is in place when scene 1 starts.
		SceneManager.LoadScene (1);
	}

	public void Nextlevel(int i)
	{
		int level = i + 1;
		//the last block starting at or below the level
		LevelBlock b = levels [0];
		// The scan keeps the last match, so blocks must stay in ascending order of first; each
		// code character needs one weight.
		for (int j = 0; j < levels.Length; j++) {
			if (levels [j].first <= level)
				b = levels [j];
		}
		// Example: level 25 falls in the block at 21, k = 4: count 14, start rate 6.6, max rate
		// 12.2. The last block has no end, so level 200 gives k = 39 and count 57.
		int k = level - b.first;

		//count and speeds grow through the block; l5 fills pairs only, so its count stays even
		int count = (b.type == "l5" ? b.count + 2 * k : b.count + k);
		float startrate = b.startrate + 0.15f * k;
		float maxrate = b.maxrate + 0.3f * k;
		float seconds = (b.type == "l5" ? b.seconds + 2 * k : 0);

		//the first level of a block tells its new rule, the others start at once
		string message = "w";
		if (k == 0)
			message = (LANGUAGE == "TR" ? b.tr : b.en);

		controller.GetComponent<ControllerScript> ().GenerateLevel (b.type, level, count, new float[] { startrate, maxrate, 1f }, seconds, b.code, b.sideschance, b.weights, message);
	}
}
