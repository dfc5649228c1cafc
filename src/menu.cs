/*
 * Main menu screen: Start normalises the music and sound preferences, loads textures from
 * Resources and requests an ad and a bottom banner. Update keeps the menu music object in step
 * with the music preference, and OnGUI draws either the menu buttons or, while isQuit is set, a
 * quit dialog. Preferences are stored as the strings "True" and "False", so a press saved in OnGUI
 * reaches the music object at the next Update. adShown limits the scattered ad calls to one shown
 * ad per component instance.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class menu : MonoBehaviour
{
			
	bool  isPause;
	
	Texture2D mainMenuBtnBG;
	Texture missionBtn;
	Texture helpBtn;
	Texture helpText;
	Texture startBtn;
	Texture instructionBG;
	Texture backText;
	Texture musicOnText;
	Texture musicOffText;
	Texture texShare;
	Texture texApp;
	Texture texSoundOn;
	Texture texSoundOff;
	Texture texTitle;
	Texture texBG;
	
	Texture texQuit;
	Texture texTryMe;
	Texture quityes;
	Texture quitno;
	
	/// <summary>
	/// Static and toggled by Escape in Update; while true, OnGUI draws only the quit dialog.
	/// </summary>
	public static bool isQuit;
	
	public GUISkin mySkin;
	public Share shareClass;

	
	public int playerHealth;
	public static bool isPlay;
	
	/// <summary>
	/// Read once when the component is created, so all layout uses the screen size of that moment.
	/// </summary>
	float SW=Screen.width;
	float SH=Screen.height;
	
	/// <summary>
	/// A square with sides 0.256 of the screen height, touching the bottom-left corner; at 720 px
	/// high it is 184.32 px wide and starts at y 535.68.
	/// </summary>
	Rect rectTryMe=new Rect(0,Screen.height-(Screen.height*0.256f),Screen.height*0.256f,Screen.height*0.256f);
	bool istexTryMe=true;
	bool adShown;
	
			/// <summary>
			/// Loads an ad only until one has been shown; after that, calls do nothing.
			/// </summary>
			public void StartApptInitialize() {
				if(!adShown) StartAppWrapper.loadAd();
 
		}
		
		// One ad a menu visit: its many callers run every frame.
		public void ShowStartApp() {
				if(adShown) return;
				adShown=true;
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
		}

		public void BannerStartApp() {
		        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC,StartAppWrapper.BannerPosition.BOTTOM);
 		}




	
	/// <summary>
	/// Anything stored other than "False", including an unset key, is rewritten as "True", so the
	/// rest of the class only meets these two values.
	/// </summary>
	void Start ()
	{
		if(PlayerPrefs.GetString("MusicOn")=="False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		
		
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
			
		}
		


		LoadMyResources();
		
		StartApptInitialize();
		BannerStartApp();
	
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isQuit=!isQuit;
		}
		
		ShowStartApp();
		
		// Both checks run every frame, so the audio object follows the preference within one frame
		// of a button press in OnGUI.
		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			MenuAudio.gameObject.SetActive(true);
			 StartApptInitialize();
		}
		
		ShowStartApp();
		
		if(PlayerPrefs.GetString("MusicOn")=="False")
		{
			MenuAudio.gameObject.SetActive(false);
		    ShowStartApp();
		}

		
		
		StartApptInitialize();
		
		ShowStartApp();
		

		
	}
	public GameObject MenuAudio;
	void OnGUI()
	{
		// The skin is set before drawing; every button uses its first custom style, so mySkin
		// needs at least one.
		GUI.skin=mySkin;
		GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
		if(!isQuit)
		{
			if(PlayerPrefs.GetString("MusicOn")=="True")
			{
				// Sizes come from the screen height; at 720 px high the button starts 129.6 px
				// from the right edge but is 144 px wide.
				if(GUI.Button(new Rect((SW-(SH*0.18f)),(SH*0.1f),(SH*0.2f),(SH*0.28f)),musicOnText,mySkin.customStyles[0]))
				{
					PlayerPrefs.SetString("MusicOn","False");
					PlayerPrefs.Save();
				}
				
				StartApptInitialize();
				
				ShowStartApp();
			}
			else
			{
				if(GUI.Button(new Rect((SW-(SH*0.18f)),(SH*0.1f),(SH*0.2f),(SH*0.28f)),musicOffText,mySkin.customStyles[0]))
				{
					PlayerPrefs.SetString("MusicOn","True");
					PlayerPrefs.Save();
				}
			}
	///sound
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
			if(GUI.Button(new Rect(10,(SH*0.1f),(SH*0.2f),(SH*0.28f)),texSoundOn,mySkin.customStyles[0]))
				{
				
					PlayerPrefs.SetString("SoundOn","False");
				    PlayerPrefs.Save();
				
				}
			}
		
			else
			{
				if(GUI.Button(new Rect(10,(SH*0.1f),(SH*0.2f),(SH*0.28f)),texSoundOff,mySkin.customStyles[0]))
				{
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();
				}
                ShowStartApp();
			}
		
			// StartCoroutine runs Load up to its first yield, so the activity indicator is started
			// before scene index 1 is loaded.
			if(GUI.Button(new Rect((SW*0.47f),(SH*0.5f),(SH*0.3f),(SH*0.2f)),missionBtn,mySkin.customStyles[0]))
			{
				
					             
				StartCoroutine(Load());
				
				
				Application.LoadLevel(1);
				
				isPlay=true;
			}
			ShowStartApp();
			
			if(GUI.Button(new Rect((SW*0.47f),(SH*0.6f),(SH*0.3f),(SH*0.2f)),texApp,mySkin.customStyles[0]))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames&hl=en");
			}
			
			ShowStartApp();
			if(GUI.Button(new Rect((SW*0.47f),(SH*0.7f),(SH*0.3f),(SH*0.2f)),texShare,mySkin.customStyles[0]))
			{
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames&hl=en");
			}
              StartApptInitialize();
			  ShowStartApp();
			
		}
		else
		{
			// The dialog spans the middle half of the width from 30% of the height down; both its
			// buttons sit at 58% of the height.
			GUI.DrawTexture(new Rect((SW*0.25f),(SH*0.3f),(SW*0.5f),(SH*0.421f)),texQuit);
			
			if(GUI.Button(new Rect((SW*0.35f),(SH*.3f)+(SH*0.28f),(SH*0.25f),(SH*0.13f)),quityes,mySkin.customStyles[0]))
			{
				Application.Quit();
					
			}
			
			if(GUI.Button(new Rect((SW*0.23f)+(SW*0.3f),(SH*.3f)+(SH*0.28f),(SH*0.25f),(SH*0.13f)),quitno,mySkin.customStyles[0]))
			{ StartApptInitialize();
				isQuit=false;
				
			}
			ShowStartApp();
			
		}
		
		
		
		// Runs at the end of every GUI pass; once an ad has been shown, both calls return at once.
		StartApptInitialize();
		ShowStartApp();
		
	}
	/// <summary>
	/// Textures are looked up by name under a Resources folder; a name that is not found leaves its
	/// field null.
	/// </summary>
	public  void LoadMyResources()
	{
		
		mainMenuBtnBG = (Texture2D)Resources.Load("buttonsBg", typeof(Texture2D));
		missionBtn = (Texture)Resources.Load("Playcant", typeof(Texture));
		helpBtn = (Texture)Resources.Load("helpBtn", typeof(Texture));	
		helpText = (Texture)Resources.Load("HelpScreen", typeof(Texture));
		instructionBG = (Texture)Resources.Load("instructionBG", typeof(Texture));
		musicOnText = (Texture)Resources.Load("Music_on", typeof(Texture));
		musicOffText = (Texture)Resources.Load("Music_off", typeof(Texture));
		texShare = (Texture)Resources.Load("shareus", typeof(Texture));	
		texApp = (Texture)Resources.Load("Moreus", typeof(Texture));		
		texSoundOn = (Texture)Resources.Load("Sound_on", typeof(Texture));
		texSoundOff = (Texture)Resources.Load("Sound_off", typeof(Texture));
	    texTitle = (Texture)Resources.Load("texTitle", typeof(Texture));
		
		texBG = (Texture)Resources.Load("Splashcantss", typeof(Texture));
		
		texQuit = (Texture)Resources.Load("Exitbg", typeof(Texture));
		quitno = (Texture)Resources.Load("exitno", typeof(Texture));
		quityes = (Texture)Resources.Load("exityes", typeof(Texture));
	    texTryMe = (Texture)Resources.Load("texTryMe", typeof(Texture));
		
		
	}
	
	
	/// <summary>
	/// Shows the large Android activity indicator, then ends after one yield.
	/// </summary>
	public IEnumerator  Load()
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0);
	}
	
}
