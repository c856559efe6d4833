/*
 * Unity component that sets up a mission briefing for the current level and hides it again. Start
 * reads the saved level number and sizes the ten labels to the screen width. TaskIn shows the
 * panel and title, lays the labels out in one row, reads the level again and calls AssignTask.
 * AssignTask sets the level's time limit on GameTimerHandler, fills the goal counts, shows the
 * matching icons and labels, and sends "done/goal" strings and icons to TextForTargets. TaskOut
 * makes every icon transparent, moves every label off-screen and deactivates the panel and title.
 */
using UnityEngine;

public class ForestTaskScript : MonoBehaviour 
{
		/// <summary>
		/// Static handle to the component, assigned in Awake; if more than one instance exists, the
		/// last one to run Awake is the one stored here.
		/// </summary>
		public static ForestTaskScript myScript;

		/// <summary>
		/// Panel and title are switched on by TaskIn and off by TaskOut, while BlackPng is never
		/// deactivated here and only has its alpha changed between 0.4 and 0.
		/// </summary>
		public GUITexture PanelTask;
		public GUITexture Ttl_missions;
		public GUITexture BlackPng;

		/// <summary>
		/// Level number stored under the MyGameprefs.Current2Level key; PlayerPrefs.GetInt gives 0
		/// when the key is absent, and AssignTask has no branch for 0, so nothing would be
		/// assigned.
		/// </summary>
		public int CurrentLevel;

		/// <summary>
		/// Goal counts per target kind, written only by the AssignTask branches that use that kind
		/// and shown as the right-hand number of each "done/goal" string; a branch that does not
		/// use a kind leaves its field as it was.
		/// </summary>
		public int Count_Stag;
		public int Count_Zebra;
		public int Count_Tree;
		public int Count_Sheep;
		public int Count_Prasaaurolophs;
		public int Count_Ankylosaurus;
		public int Count_Stegosaurus;
		public int Count_Apatosaurus;
		public int Count_Bear;
		public int Count_Cow;

		/// <summary>
		/// Icons for each target kind; AssignTask sets alpha 0.5 on the ones the level needs, and
		/// TaskOut sets alpha 0 on all ten.
		/// </summary>
		public GUITexture Tex_Stag;
		public GUITexture Tex_Zebra;
		public GUITexture Tex_Tree;
		public GUITexture Tex_Sheep;
		public GUITexture Tex_Prasaaurolophs;
		public GUITexture Tex_Ankylosaurus;
		public GUITexture Tex_Stegosaurus;
		public GUITexture Tex_Apatosaurus;
		public GUITexture Tex_Bear;
		public GUITexture Tex_Cow;


		/// <summary>
		/// Labels for each target kind: font size set in Start, row position set in TaskIn, moved
		/// away in TaskOut, activated and given text per level in AssignTask.
		/// </summary>
		public GUIText Text_Stag;
		public GUIText Text_Zebra;
		public GUIText Text_Tree;
		public GUIText Text_Sheep;
		public GUIText Text_Prasaaurolophs;
		public GUIText Text_Ankylosaurus;
		public GUIText Text_Stegosaurus;
		public GUIText Text_Apatosaurus;
		public GUIText Text_Bear;
		public GUIText Text_Cow;

		/// <summary>
		/// Time limit chosen per level (60 to 330 across the branches) and copied straight into
		/// GameTimerHandler.myScript.mf_LevelCompleteTimer.
		/// </summary>
		public int LevelTime;

		/// <summary>
		/// Sum of all goal counts for the level; every branch keeps this equal, e.g. level 10 is 5
		/// + 4 + 1 + 2 + 5 = 17, so changing a goal count means changing this too.
		/// </summary>
		public int TargetCount;

		public int TargetCountDone;

		/// <summary>
		/// Assigning the static here rather than in Start means it is already set when any Start in
		/// the scene runs, since Unity calls all Awake methods of loaded objects before their Start
		/// methods.
		/// </summary>
		void Awake ()
		{
				myScript = this;
		}
		// Use this for initialization
		void Start () 
		{
				// Only the read here happens at startup; TaskIn reads the key again before it
				// builds the task.
				CurrentLevel = PlayerPrefs.GetInt (MyGameprefs.Current2Level);

				// Font size scales with screen width using integer division, e.g. 1500 pixels
				// gives 20 and 1024 pixels gives 13 after truncation.
				Text_Stag.fontSize = Screen.width / 75;
				Text_Zebra.fontSize = Screen.width / 75;
				Text_Tree.fontSize = Screen.width / 75;
				Text_Sheep.fontSize = Screen.width / 75;
				Text_Prasaaurolophs.fontSize = Screen.width / 75;
				Text_Ankylosaurus.fontSize = Screen.width / 75;
				Text_Stegosaurus.fontSize = Screen.width / 75;
				Text_Apatosaurus.fontSize = Screen.width / 75;
				Text_Bear.fontSize = Screen.width / 75;
				Text_Cow.fontSize = Screen.width / 75;
		}
	
		// Update is called once per frame
		void Update () 
		{
	
		}

		/// <summary>
		/// Entry point for showing the briefing; the order matters because AssignTask branches on
		/// CurrentLevel and expects the labels already placed.
		/// </summary>
		public void TaskIn ()
		{
				Ttl_missions.gameObject.SetActive (true);
				PanelTask.gameObject.SetActive (true);
				// Read again so a level number saved after Start is picked up before AssignTask
				// chooses its branch.
				CurrentLevel = PlayerPrefs.GetInt (MyGameprefs.Current2Level);
				// Grey 0.5 tint at alpha 0.5 makes the title and panel half transparent, and the
				// backdrop gets a slightly lower alpha of 0.4.
				Ttl_missions.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
				PanelTask.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
				BlackPng.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.4f);

				// Legacy GUIText positions are in normalized screen space, so all labels sit at
				// 30% of screen height with x between 0.175 and 0.88; Stag and Ankylosaurus share
				// x 0.5, which does not clash because levels 1 to 5 use only the first five kinds
				// and levels 6 to 10 only the last five.
				Text_Stag.transform.position = new Vector3 (0.5f, 0.3f, 10);
				Text_Zebra.transform.position = new Vector3 (0.64f, 0.3f, 10);
				Text_Tree.transform.position = new Vector3 (0.38f, 0.3f, 10);
				Text_Sheep.transform.position = new Vector3 (0.78f, 0.3f, 10);
				Text_Prasaaurolophs.transform.position = new Vector3 (0.25f, 0.3f, 10);
				Text_Ankylosaurus.transform.position = new Vector3 (0.5f, 0.3f, 10);
				Text_Stegosaurus.transform.position = new Vector3 (0.74f, 0.3f, 10);
				Text_Apatosaurus.transform.position = new Vector3 (0.325f, 0.3f, 10);
				Text_Bear.transform.position = new Vector3 (0.88f, 0.3f, 10);
				Text_Cow.transform.position = new Vector3 (0.175f, 0.3f, 10);

				// Called last so the panel is visible and the labels are laid out before their
				// text is set.
				AssignTask ();
		}

		/// <summary>
		/// Hides the briefing without deactivating the icons or labels: icons become fully
		/// transparent and labels move to 1.5, outside the 0 to 1 screen range, so TaskIn can bring
		/// them back by setting color and position again.
		/// </summary>
		public void TaskOut ()
		{
				Tex_Stag.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Zebra.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Tree.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Sheep.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Prasaaurolophs.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Ankylosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Stegosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Apatosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Bear.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
				Tex_Cow.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);

				Text_Stag.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Zebra.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Tree.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Sheep.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Prasaaurolophs.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Ankylosaurus.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Stegosaurus.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Apatosaurus.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Bear.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);
				Text_Cow.transform.position = new Vector3 (1.5f, 1.5f, 1.5f);

				// Only the panel and title are deactivated; BlackPng stays active and is hidden
				// through alpha 0 alone.
				Ttl_missions.gameObject.SetActive (false);
				PanelTask.gameObject.SetActive (false);
				BlackPng.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		}

		/// <summary>
		/// Picks one branch for levels 1 to 10; any other value matches no branch and leaves the
		/// timer, goals and TextForTargets untouched. Each branch follows the same steps: time
		/// limit, goals, icons, labels, TargetCount, then one TextForTargets.LoadTextN call per
		/// kind, one icon per panel slot, and SetPanelPos with the number of slots filled.
		/// </summary>
		void AssignTask ()
		{
				print ("This is Assign Task");
				if (CurrentLevel == 1) 
				{
						LevelTime = 60;
						// Copies the time limit into the timer so that a new level always starts
						// from its own limit.
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Stag = 1;
						Tex_Stag.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Text_Stag.gameObject.SetActive (true);
						// Builds the label from the goal field, so for level 1 it reads "Kill 1X
						// Stags" with no line break, unlike the other levels.
						Text_Stag.text = "Kill " + Count_Stag + "X Stags";
						TargetCount = 1;
						// Progress string joins the Count_Stag value held by
						// DinoCollider_F.myScript with this level's goal, e.g. 0 and 1 give "0/1".
						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Stag + "/" + Count_Stag);
						// Panel slot 0 gets icon 0; in levels 1 to 5 slot i always gets icon i, in
						// the same order as the LoadText calls.
						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [0];
						// Number of slots in use, matching the one LoadText call made above.
						TextForTargets.myScript.SetPanelPos (1);
						print ("This is :");
				} 

				else if (CurrentLevel == 2)
				{
						// Level 2 adds Zebra as a second slot, with one kill needed for each kind.
						LevelTime = 60;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Stag = 1;
						Count_Zebra = 1;
						Tex_Stag.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Zebra.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Text_Stag.gameObject.SetActive (true);
						Text_Stag.text = "Kill\n" + Count_Stag + "X Stags";
						Text_Zebra.gameObject.SetActive (true);
						Text_Zebra.text = "Kill\n" + Count_Zebra + "X Zebra";
						TargetCount = 2;
						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Stag + "/" + Count_Stag);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Zebra + "/" + Count_Zebra);

						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [0];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [1];

						TextForTargets.myScript.SetPanelPos (2);

						print ("This is :");
				} 

				else if (CurrentLevel == 3) 
				{
						// Level 3 raises the limit to 65 and adds Tree as a third slot.
						LevelTime = 65;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Stag = 1;
						Count_Zebra = 1;
						Count_Tree = 1;
						Tex_Stag.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Zebra.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Tree.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

						Text_Stag.gameObject.SetActive (true);
						Text_Stag.text = "Kill\n" + Count_Stag + "X Stags";
						Text_Zebra.gameObject.SetActive (true);
						Text_Zebra.text = "Kill\n" + Count_Zebra + "X Zebra";
						Text_Tree.gameObject.SetActive (true);
						Text_Tree.text = "Kill\n" + Count_Tree + "X Trees";
						TargetCount = 3;
						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Stag + "/" + Count_Stag);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Zebra + "/" + Count_Zebra);
						TextForTargets.myScript.LoadText3 (DinoCollider_F.myScript.Count_Tree + "/" + Count_Tree);


						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [0];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [1];
						TextForTargets.myScript.Tex_Panels [2].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [2];
						TextForTargets.myScript.SetPanelPos (3);
						print ("This is :");
				} 

				else if (CurrentLevel == 4) 
				{
						// Level 4 needs two Stags and two Trees, so TargetCount is 2 + 1 + 2 + 1 =
						// 6 even though only four slots are shown.
						LevelTime = 70;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Stag = 2;
						Count_Zebra = 1;
						Count_Tree = 2;
						Count_Sheep = 1;
						Tex_Stag.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Zebra.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Tree.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Sheep.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Text_Stag.gameObject.SetActive (true);
						Text_Stag.text = "Kill\n" + Count_Stag + "X Stags";
						Text_Zebra.gameObject.SetActive (true);
						Text_Zebra.text = "Kill\n" + Count_Zebra + "X Zebra";
						Text_Tree.gameObject.SetActive (true);
						Text_Tree.text = "Kill\n" + Count_Tree + "X Trees";
						Text_Sheep.gameObject.SetActive (true);
						Text_Sheep.text = "Kill\n" + Count_Sheep + "X Sheep";
						// Matches the four goals above: 2 + 1 + 2 + 1.
						TargetCount = 6;

						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Stag + "/" + Count_Stag);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Zebra + "/" + Count_Zebra);
						TextForTargets.myScript.LoadText3 (DinoCollider_F.myScript.Count_Tree + "/" + Count_Tree);
						TextForTargets.myScript.LoadText4 (DinoCollider_F.myScript.Count_Sheep + "/" + Count_Sheep);

						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [0];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [1];
						TextForTargets.myScript.Tex_Panels [2].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [2];
						TextForTargets.myScript.Tex_Panels [3].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [3];

						TextForTargets.myScript.SetPanelPos (4);
				} 

				else if (CurrentLevel == 5)
				{
						LevelTime = 60;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Stag = 2;
						Count_Zebra = 1;
						Count_Tree = 1;
						Count_Sheep = 1;
						Count_Prasaaurolophs = 1;

						Tex_Stag.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Zebra.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Tree.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Sheep.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Prasaaurolophs.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

						Text_Stag.gameObject.SetActive (true);
						// From here on the label texts are fixed strings rather than built from
						// the count fields, so a change to a goal has to be made in both the field
						// and the text.
						Text_Stag.text = "Kill\n2X Stags";
						Text_Zebra.gameObject.SetActive (true);
						Text_Zebra.text = "Kill\n1X Zebra";
						Text_Tree.gameObject.SetActive (true);
						Text_Tree.text = "Kill\n1X Trees";
						Text_Sheep.gameObject.SetActive (true);
						Text_Sheep.text = "Kill\n1X Sheep";
						Text_Prasaaurolophs.gameObject.SetActive (true);
						Text_Prasaaurolophs.text = "Kill\n1X Prasaaurolophs";
						// Five kinds with Stag counted twice: 2 + 1 + 1 + 1 + 1 = 6.
						TargetCount = 6;
						print ("This is 5th Mission");

						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Stag + "/" + Count_Stag);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Zebra + "/" + Count_Zebra);
						TextForTargets.myScript.LoadText3 (DinoCollider_F.myScript.Count_Tree + "/" + Count_Tree);
						TextForTargets.myScript.LoadText4 (DinoCollider_F.myScript.Count_Sheep + "/" + Count_Sheep);
						TextForTargets.myScript.LoadText5 (DinoCollider_F.myScript.Count_Prasaaurolophs + "/" + Count_Prasaaurolophs);

						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [0];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [1];
						TextForTargets.myScript.Tex_Panels [2].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [2];
						TextForTargets.myScript.Tex_Panels [3].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [3];
						// Slot 4 and icon 4 are the highest indices the first group uses, so
						// Tex_Panels needs at least five entries.
						TextForTargets.myScript.Tex_Panels [4].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [4];

						TextForTargets.myScript.SetPanelPos (5);
				}

				else if (CurrentLevel == 6)
				{
						// Levels 6 to 10 use only the second group of kinds (Ankylosaurus,
						// Stegosaurus, Apatosaurus, Bear, Cow) and much longer limits, starting at
						// 240.
						LevelTime = 240;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Ankylosaurus = 5;

						Tex_Ankylosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Text_Ankylosaurus.gameObject.SetActive (true);
						Text_Ankylosaurus.text = "Kill\n5X Ankylosaurus";
						TargetCount = 5;

						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Ankylosaurus + "/" + Count_Ankylosaurus);

						// Icon indices for this group start at 5, so slot i gets icon i + 5 in
						// levels 6 to 10.
						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [5];
						TextForTargets.myScript.SetPanelPos (1);
				}

				else if (CurrentLevel == 7)
				{
						LevelTime = 240;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Ankylosaurus = 5;
						Count_Stegosaurus = 5;

						Tex_Ankylosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Stegosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

						Text_Ankylosaurus.gameObject.SetActive (true);
						Text_Ankylosaurus.text = "Kill\n5 X Ankylosaurus";
						Text_Stegosaurus.gameObject.SetActive (true);
						Text_Stegosaurus.text = "Kill\n5 X Stegosaurus";
						// Two kinds with five kills each: 5 + 5 = 10.
						TargetCount = 10;

			
						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Ankylosaurus + "/" + Count_Ankylosaurus);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Stegosaurus + "/" + Count_Stegosaurus);

						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [5];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [6];
				

						TextForTargets.myScript.SetPanelPos (2);
				}

				else if (CurrentLevel == 8)
				{
						LevelTime = 240;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Ankylosaurus = 5;
						Count_Stegosaurus = 5;
						Count_Apatosaurus = 2;

						Tex_Ankylosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Stegosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Apatosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

						Text_Ankylosaurus.gameObject.SetActive (true);
						Text_Ankylosaurus.text = "Kill\n5 X Ankylosaurus";
						Text_Stegosaurus.gameObject.SetActive (true);
						Text_Stegosaurus.text = "Kill\n5 X Stegosaurus";
						Text_Apatosaurus.gameObject.SetActive (true);
						Text_Apatosaurus.text = "Kill\n2 X Apatosaurus";
						// Five plus five plus two Apatosaurus gives 12.
						TargetCount = 12;


						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Ankylosaurus + "/" + Count_Ankylosaurus);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Stegosaurus + "/" + Count_Stegosaurus);
						TextForTargets.myScript.LoadText3 (DinoCollider_F.myScript.Count_Apatosaurus + "/" + Count_Apatosaurus);

						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [5];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [6];
						TextForTargets.myScript.Tex_Panels [2].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [7];

						TextForTargets.myScript.SetPanelPos (3);
						print ("this is :" + CurrentLevel);
				}

				else if (CurrentLevel == 9)
				{
						// Level 9 raises the limit to 300 and adds Bear as a fourth slot: 5 + 5 +
						// 2 + 2 = 14.
						LevelTime = 300;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Ankylosaurus = 5;
						Count_Stegosaurus = 5;
						Count_Apatosaurus = 2;
						Count_Bear = 2;
	
						Tex_Ankylosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Stegosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Apatosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Bear.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

						Text_Ankylosaurus.gameObject.SetActive (true);
						Text_Ankylosaurus.text = "Kill\n5 X Ankylosaurus";
						Text_Stegosaurus.gameObject.SetActive (true);
						Text_Stegosaurus.text = "Kill\n5 X Stegosaurus";
						Text_Apatosaurus.gameObject.SetActive (true);
						Text_Apatosaurus.text = "Kill\n2 X Apatosaurus";
						Text_Bear.gameObject.SetActive (true);
						Text_Bear.text = "Kill\n2 X Bear";
						TargetCount = 14;

						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Ankylosaurus + "/" + Count_Ankylosaurus);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Stegosaurus + "/" + Count_Stegosaurus);
						TextForTargets.myScript.LoadText3 (DinoCollider_F.myScript.Count_Apatosaurus + "/" + Count_Apatosaurus);
						TextForTargets.myScript.LoadText4 (DinoCollider_F.myScript.Count_Bear + "/" + Count_Bear);

						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [5];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [6];
						TextForTargets.myScript.Tex_Panels [2].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [7];
						TextForTargets.myScript.Tex_Panels [3].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [8];

						TextForTargets.myScript.SetPanelPos (4);
				}

				else if (CurrentLevel == 10)
				{
						// Level 10 sets the fields in a different order than the slots; the slot
						// order is the order of the LoadText calls below, Ankylosaurus,
						// Stegosaurus, Apatosaurus, Bear, Cow.
						LevelTime = 330;
						GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
						Count_Ankylosaurus = 5;
						Count_Stegosaurus = 4;
						Count_Bear = 1;
						Count_Apatosaurus = 2;
						Count_Cow = 5;

						Tex_Ankylosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Stegosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Cow.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Apatosaurus.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						Tex_Bear.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

						Text_Ankylosaurus.gameObject.SetActive (true);
						Text_Ankylosaurus.text = "Kill\n5 X Ankylosaurus";
						Text_Stegosaurus.gameObject.SetActive (true);
						Text_Stegosaurus.text = "Kill\n4 X Stegosaurus";
						Text_Apatosaurus.gameObject.SetActive (true);
						Text_Apatosaurus.text = "Kill\n2 X Apatosaurus";
						Text_Bear.gameObject.SetActive (true);
						Text_Bear.text = "Kill\n1 X Bear";
						Text_Cow.gameObject.SetActive (true);
						Text_Cow.text = "Kill\n5 X Cow";
						// Five kinds: 5 + 4 + 2 + 1 + 5 = 17.
						TargetCount = 17;

						TextForTargets.myScript.LoadText1 (DinoCollider_F.myScript.Count_Ankylosaurus + "/" + Count_Ankylosaurus);
						TextForTargets.myScript.LoadText2 (DinoCollider_F.myScript.Count_Stegosaurus + "/" + Count_Stegosaurus);
						TextForTargets.myScript.LoadText3 (DinoCollider_F.myScript.Count_Apatosaurus + "/" + Count_Apatosaurus);
						TextForTargets.myScript.LoadText4 (DinoCollider_F.myScript.Count_Bear + "/" + Count_Bear);
						TextForTargets.myScript.LoadText5 (DinoCollider_F.myScript.Count_Cow + "/" + Count_Cow);

						TextForTargets.myScript.Tex_Panels [0].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [5];
						TextForTargets.myScript.Tex_Panels [1].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [6];
						TextForTargets.myScript.Tex_Panels [2].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [7];
						TextForTargets.myScript.Tex_Panels [3].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [8];
						// Icons[9] is the highest icon index used, so
						// TextForTargets.myScript.Icons must have at least ten entries, or
						// indexing throws IndexOutOfRangeException when level 10 is loaded.
						TextForTargets.myScript.Tex_Panels [4].GetComponent<GUITexture> ().texture = TextForTargets.myScript.Icons [9];

						TextForTargets.myScript.SetPanelPos (5);
				}
		}
}
