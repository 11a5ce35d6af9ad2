/*
 * Holds the whole game state in static fields that every scene script reads and writes, along with
 * the rules that change HP, MP, patient health, coin effects, stage progress and the saved best
 * record. The values outlive scene loads, so ResetAll must run before each new run. UpdatePatient
 * sets stage_reset_bool when a patient is fully healed, and the player script then calls
 * ResetStage. GameEnd saves a beaten record to user_info.xml under persistentDataPath and loads
 * scene 2.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Xml;
public class game_class {

	public static int total_box = 0;
	public static int max_box = 12;
	/// <summary>
	/// Indices 0 to 20, all cleared by ResetAll.
	/// </summary>
	public static bool[] box_bool = new bool[21];

	public static int user_hp = 100;
	public static int user_mp = 100;

	public static int patient_hp = 20;
	public static int total_patient = 0 ;

	public static int patient_record = 0;
	public static bool new_record = false;

	public static int enemy_total_hp = 0;
	public static int total_enemy = 0;
	public static int level_enemy = 10;

	public static int weapon_button_timer = -1;
	public static bool weapon_button_bool = true;
	public static bool stage_reset_bool = false;

	public static float item_vel = 0;
	public static int item_atk = 0;
	public static int item_timer = 0;
	public static int item_type = 0;


	public static int user_dir = 2;
	public static int user_type = 1;
	public static int user_weapon_type = 1;
	public static bool user_atk_bool = false;

	/// <summary>
	/// The weapon tables are indexed [user_type, weapon] from 1, so row and column 0 stay unused.
	/// initiateWeapon fills character types 1 to 4 and weapons 1 and 2.
	/// </summary>
	public static float[] user_speed = new float[5];
	public static float[,] user_weapon_speed = new float[8,8];
	public static int[,] user_weapon_time = new int[8,8];
	public static int[,] user_weapon_hp = new int[8,8];
	public static int[,] user_weapon_mp = new int[8,8];

	public static void initiateWeapon(){
		user_speed [1] = 3;
		user_weapon_speed [1,1] = 5;
		user_weapon_time [1,1] = 80;
		user_weapon_hp [1,1] = 10;
		user_weapon_mp [1,1] = 10;


		user_weapon_speed [1,2] = 5;
		user_weapon_time [1,2] = 100;
		user_weapon_hp [1,2] = 60;
		user_weapon_mp [1,2] = 30;

		user_speed [2] = 2.5f;
		user_weapon_speed [2,1] = 10;
		user_weapon_time [2,1] = 20;
		user_weapon_hp [2,1] = 10;
		user_weapon_mp [2,1] = 10;

		user_weapon_speed [2,2] = 10;
		user_weapon_time [2,2] = 50;
		user_weapon_hp [2,2] = 40;
		user_weapon_mp [2,2] = 20;

		user_speed [3] = 2;
		user_weapon_speed [3,1] = 20;
		user_weapon_time [3,1] = 100;
		user_weapon_hp [3,1] = 20;
		user_weapon_mp [3,1] = 20;

		user_weapon_speed [3,2] = 20;
		user_weapon_time [3,2] = 100;
		user_weapon_hp [3,2] = 50;
		user_weapon_mp [3,2] = 30;

		user_speed [4] = 2.5f;
		user_weapon_speed [4,1] = 13;
		user_weapon_time [4,1] = 30;
		user_weapon_hp [4,1] = 10;
		user_weapon_mp [4,1] = 10;

		user_weapon_speed [4,2] = 15;
		user_weapon_time [4,2] = 100;
		user_weapon_hp [4,2] = 40;
		user_weapon_mp [4,2] = 20;

	}

	/// <summary>
	/// item_type is always stored, so the HUD shows the last coin taken. Type 0 clears the speed
	/// and attack bonuses and is also the expiry call made once item_timer reaches 0. Type 1 adds
	/// speed 2 for 500 ticks. Type 2 heals 30 at once. Type 3 adds 10 attack for 500 ticks.
	/// </summary>
	public static void UpdateCoinEffect(int coin_type){
		item_type = coin_type;
		 // coin
		if (coin_type == 0){
			item_vel = 0;
			item_atk = 0;
		}
		// dash
		if (coin_type == 1){
			item_vel = 2;
			item_timer = 500;
		}
		//heal
		if (coin_type==2){
			UpdateHP (30);
		}
		if (coin_type==3){
			item_atk = 10;
			item_timer = 500;
		}

	}

	/// <summary>
	/// Gains are capped at 100, and reaching 100 counts one rescued patient and flags a stage
	/// reset; for example 95 plus 10 gives 100 and total_patient goes up by one. A patient already
	/// at 100 gains nothing. Losses that bring the value to 0 or below end the game. A value of
	/// zero changes nothing.
	/// </summary>
	public static void UpdatePatient(int add_hp){
		if (patient_hp < 100 && add_hp > 0) {
			patient_hp += add_hp;
			if (patient_hp >= 100) {
				patient_hp = 100;
				total_patient++;
				Debug.Log ("total patient add");
				stage_reset_bool = true;
			}
		}
		if (patient_hp > 0 && add_hp < 0) {
			patient_hp += add_hp;
			if(patient_hp <= 0){
				GameEnd();
			}
		}

	}

	/// <summary>
	/// Refuses the change and returns false when MP would go negative, so with MP 15 a cost of -20
	/// fails. Otherwise it applies the change, caps MP at 100 and returns true.
	/// </summary>
	public static bool UpdateMP(int add_mp){
		if (user_mp + add_mp >= 0) {
			user_mp += add_mp;
			if (user_mp > 100)
				user_mp = 100;
			return  true;
		}
		return false;
	}

	/// <summary>
	/// A result of 0 or below clamps HP to 0 and ends the game; for example HP 20 with -20 ends the
	/// run.
	/// </summary>
	public static void UpdateHP(int add_hp){
		if (user_hp + add_hp > 0) {
			user_hp += add_hp;
			if (user_hp > 100)
				user_hp = 100;
		} else {
			user_hp = 0;
			GameEnd();
		}
	}

	/// <summary>
	/// The file is written only when the run beats the stored record. new_record tells the end
	/// scene whether to show its record text.
	/// </summary>
	public static void GameEnd(){
		if (total_patient > patient_record) {
			patient_record = total_patient;
			new_record = true;
			write_xml ();
		}
		Application.LoadLevel (2);
	}

	/// <summary>
	/// level_enemy grows on every stage. With total_patient 2, level_enemy rises by 10, patient_hp
	/// becomes 54 and max_box drops by 1. Patient HP reaches its floor of 30 at 10 patients, and
	/// max_box never goes below 5.
	/// </summary>
	public static void ResetStage(){
		enemy_total_hp = 0;
		total_enemy = 0;
		level_enemy += total_patient*5;
		user_hp += 20;
		if (user_hp > 100)
			user_hp = 100;
		user_mp += 20;
		if (user_mp > 100)
			user_mp = 100;

		patient_hp = 60-(total_patient*3);
		if (patient_hp < 30)
			patient_hp = 30;

		max_box -= total_patient/2;
		if (max_box < 5)
			max_box = 5;

	}

	/// <summary>
	/// The starting patient_hp (80) and level_enemy (5) differ from the field initializers.
	/// patient_record and user_type are kept.
	/// </summary>
	public static void ResetAll(){
		total_box = 0;
		max_box = 12;
		for (int i = 0; i <= 20; i++) {
			box_bool[i] = false;
		}

		item_atk = 0;
		item_timer = 0;
		item_type = 0;
		item_vel = 0;

		user_hp = 100;
		user_mp = 100;
		patient_hp = 80;
		total_patient = 0 ;
		enemy_total_hp = 0;
		total_enemy = 0;
		level_enemy = 5;
		weapon_button_timer = -1;
		weapon_button_bool = true;
		stage_reset_bool = false;
		user_dir = 2;

		user_weapon_type = 1;
		user_atk_bool = false;

		new_record = false;


	}

	/// <summary>
	/// GetKeyDown is true only in the frame of the press, so callers must run this every frame.
	/// Escape quits from scene 0 and returns to scene 0 from scenes 1 to 3.
	/// </summary>
	public static void BackButton(){
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (Application.loadedLevel == 0)
			   Application.Quit();
			if (Application.loadedLevel == 1)
				Application.LoadLevel(0);
			if (Application.loadedLevel == 2)
				Application.LoadLevel(0);
			if (Application.loadedLevel == 3)
				Application.LoadLevel(0);
		}
	}

	/// <summary>
	/// Replaces only the horizontal velocity and keeps the current vertical one.
	/// </summary>
	public static void UpdateUserSpeed(float x){
		GameObject.Find ("player").GetComponent<Rigidbody2D> ().velocity = new Vector2 (x, GameObject.Find ("player").GetComponent<Rigidbody2D> ().velocity.y);
	}

	/// <summary>
	/// Returns true only when the direction actually changes, and stores the new one.
	/// </summary>
	public static bool checkUserDir(int dir){
		if (user_dir != dir) {
			user_dir = dir;
			return (true);
		}
		return false;
	}

	/// <summary>
	/// If the file exists, only the user_score text is replaced. AppendChild on a node already in
	/// the document moves it to the end of the root instead of duplicating it. A new file is built
	/// as a string and written as UTF-8 without a byte order mark.
	/// </summary>
	public static void write_xml(){

		XmlDocument xmldoc = new XmlDocument();
		// A null resolver keeps the XmlDocument from fetching external resources while loading.
		xmldoc.XmlResolver = null;
		if ( File.Exists( Application.persistentDataPath + "/user_info.xml" ) )
		{
			xmldoc.LoadXml(File.ReadAllText( Application.persistentDataPath + "/user_info.xml" ) );
			XmlElement rootNode = xmldoc.DocumentElement;
			XmlNode name_score= xmldoc.GetElementsByTagName("user_score")[0];
			name_score.InnerText = patient_record+"";
			rootNode.AppendChild(name_score);
			xmldoc.Save(Application.persistentDataPath + "/user_info.xml"); 
		}
		
		else
		{
			UTF8Encoding encoding = new UTF8Encoding(false); 
			string text = "";
			text += "<info><app_version>" + 1 + "</app_version><user_score>"+patient_record+"</user_score>";
			text+="</info>";
			File.WriteAllText( Application.persistentDataPath + "/user_info.xml", text, encoding);
		}
		
		Debug.Log (Application.persistentDataPath);
	}

	/// <summary>
	/// Loads the stored record into patient_record. If the file is missing, it creates one holding
	/// the current record.
	/// </summary>
	public static void read_user_info(){
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		Debug.Log (Application.persistentDataPath);
		if ( File.Exists( Application.persistentDataPath + "/user_info.xml" ) )
		{
			xmldoc.LoadXml(File.ReadAllText( Application.persistentDataPath + "/user_info.xml" ) );
			patient_record =  System.Convert.ToInt32(xmldoc.GetElementsByTagName("user_score")[0].InnerText);
		}
		else
			write_xml ();
	}
}
