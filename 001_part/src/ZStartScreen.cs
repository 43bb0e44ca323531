/*
 * Runs the splash-to-title sequence: Start shows the splash camera, starts the menu music and
 * activates the first card of the title chain. Update then waits for the final card to finish
 * before it reveals the title screen. After that, a click leads (on the next frame without a
 * press) to an async save load, a fade out, and the main menu loading half a second later.
 */
using UnityEngine;

[AddComponentMenu("Zombie/UI/Menu/Start Screen")]
public class ZStartScreen : MonoBehaviour
{
	public GameObject SplashCameraObject;
	public GameObject m_TitleCamera;
	public GameObject m_TitleScreen;
	public ZAnimatedTitleCardBehaviour m_TitleCardChain;
	public ZAnimatedTitleCardBehaviour m_FinalTitleCard;
	SystemLanguage m_SystemLanguage;
	bool m_SplashScreensFinished = false;
	bool bSelection = false;

	void Awake()
	{
		ZStringManager.SetLanguage(ZStringManager.LangId.English);
	}

	// Use this for initialization
	void Start ()
	{
		bSelection = false;
		SplashCameraObject.active = true;
		m_TitleCamera.active = false;

		ZGameStateManager.m_InstanceRef.PlayMenuMusic();
		
		m_TitleCardChain.m_Start = true;
		m_TitleCardChain.Setup();
	}

	public void ShowTitleScreen()
	{
		// Update calls this every frame once the last card has ended, so the flag keeps the
		// fade-in to a single run.
		if( m_SplashScreensFinished == false )
		{
			m_TitleScreen.SetActiveRecursively(true);
			ZGameStateManager.m_InstanceRef.Fade(0.5f, 1.0f, 1.0f, Quaternion.Euler(new Vector3(270f,0f,0f)));
			m_SplashScreensFinished = true;
		}
	}

	public void LoadMainMenu()
	{
		Application.LoadLevel("PR_MainMenu");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( m_FinalTitleCard.IsFinished()== true)
		{
			ShowTitleScreen();
			
			if (Input.GetMouseButtonDown(0))
			{
				bSelection = true;
			}
			else if(bSelection == true &&  Input.GetMouseButtonDown(0) == false)
			{
				ZGameSaveManager.AutoLoadAsync();
				
				bSelection = false;
				ZGameStateManager.m_InstanceRef.Fade(0.5f, -1.0f, 1.0f, Quaternion.Euler(new Vector3(270f,0f,0f)));
				ZDelayedEvent.CreateDelayedEvent(this.gameObject, LoadMainMenu, 0.5f ,true);
				this.enabled = false;
			}	
		}

	}
	
}
