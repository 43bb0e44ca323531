/*
 * Turns touch, mouse and per-player state into button bitmasks. ZMobileInputManager is an eagerly
 * built singleton with four ZJoystickInstance slots, each holding a ZJoystickEvent whose
 * m_ButtonPress word GetJoyStickButtons returns during gameplay. Outside gameplay that call
 * instead returns and clears the shared SwipeEvents word. UpdateMobileInput must run each frame:
 * it calls the touch or mouse handler chosen in Init, which ORs swipe and tap bits into
 * SwipeEvents. In GAME state it then moves that word into slot 0 and steps one AI controller. Each
 * instance also carries button-to-input-name tables that SetMapping rewrites per layout.
 */
using UnityEngine;

/// <summary>
/// Pairs one digital button bit with the input name it is read from.
/// </summary>
public class ZJoystickMapItem {

	public string m_Name;
	public uint m_Bit;
	public ZJoystickMapItem(ZJoystickEvent.DigitalButtons bit, string name)
	{
		m_Bit = (uint)bit;
		m_Name = name;
	}
}

public class ZJoystickInstance {
	public ZJoystickMapItem[] m_JoystickMapping;
	public ZJoystickEvent m_Event = new ZJoystickEvent();
	private uint m_Id;
	public bool m_Ai = false;

	public ZJoystickInstance(uint id) {
		Init(id);
		m_Id = id;
	}

	void Init(uint id)
	{
		m_JoystickMapping = new ZJoystickMapItem[8];
		// Names use a one-based joystick number, so id 0 yields "joystick 1 button 0".
		m_JoystickMapping[0] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eButtonTop, "joystick "+(id+1)+" button 0");
		m_JoystickMapping[1] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eButtonBottom, "joystick "+(id+1)+" button 2");
		m_JoystickMapping[2] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eButtonLeft, "joystick "+(id+1)+" button 3");
		m_JoystickMapping[3] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eButtonRight, "joystick "+(id+1)+" button 1");
		m_JoystickMapping[4] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eShoulderLeft, "joystick "+(id+1)+" button 6");
		m_JoystickMapping[5] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eShoulderRight, "joystick "+(id+1)+" button 7");
		m_JoystickMapping[6] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eStart, "joystick "+(id+1)+" button 8");
		m_JoystickMapping[7] = new ZJoystickMapItem(ZJoystickEvent.DigitalButtons.eSelect, "joystick "+(id+1)+" button 9");
	}

	public void SetMapping(string layout)
	{
		// ideally we would create a file for theses layouts but only some have extended hardware and it isn't necessary for now
		if(layout == "PC_Xbox") {
			m_JoystickMapping[0].m_Name = "joystick "+(m_Id+1)+" button 3";
			m_JoystickMapping[1].m_Name = "joystick "+(m_Id+1)+" button 0";
			m_JoystickMapping[2].m_Name = "joystick "+(m_Id+1)+" button 2";
			m_JoystickMapping[3].m_Name = "joystick "+(m_Id+1)+" button 1";
			m_JoystickMapping[4].m_Name = "joystick "+(m_Id+1)+" button 4";
			m_JoystickMapping[5].m_Name = "joystick "+(m_Id+1)+" button 5";
			m_JoystickMapping[6].m_Name = "joystick "+(m_Id+1)+" button 7";
		
		} else if (layout == "PC_Keyboard") {
			m_JoystickMapping[0].m_Name = "w";
			m_JoystickMapping[1].m_Name = "s";
			m_JoystickMapping[2].m_Name = "a";	
			m_JoystickMapping[3].m_Name = "d";
			m_JoystickMapping[4].m_Name = "h";
			m_JoystickMapping[5].m_Name = "l";
		}
	}
}

public class ZMobileInputManager
{
	/// <summary>
	/// Built once when the type initializes; the private constructor runs Init, which picks the
	/// update handler by platform.
	/// </summary>
	private static readonly ZMobileInputManager m_Instance = new ZMobileInputManager();
	public delegate void UpdateInput();
	public UpdateInput m_UpdateFunction = null;

	/// <summary>
	/// Four slots, each null until initialized as a player or AI; ids above 3 throw.
	/// </summary>
	private ZJoystickInstance[] m_Joysticks = new ZJoystickInstance[4];

	private ZMobileInputManager()
	{
		Init();
	}
	
	public static ZMobileInputManager m_InstanceRef
	{
		get
		{
			return m_Instance;
		}
	}
	
	public void Init()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			m_UpdateFunction = UpdateTouch;	
		}
		else {
			m_UpdateFunction = UpdateMouse;
		}
		
		currentSwipe = SwipeDirection.Swipe_None;

	}

	public void InitializePlayerController(uint id) {
		m_Joysticks[id] = new ZJoystickInstance(id);
		m_Joysticks[id].SetMapping("PC_Xbox");
	}

	public void InitializeAllToPlayer() {
		for(int i=0;i < m_Joysticks.Length; ++i) {
			InitializePlayerController((uint)i);
		}
	}

	public void InitializeAiController(uint id, ZPlayerStateBehaviour player) {
		ZFrogAIPlayer ai = new ZFrogAIPlayer(id);
		ai.Initialize(player);
		// The AI object occupies the slot like a player instance, and its flag lets IsAi tell the
		// two apart.
		m_Joysticks[id] = ai;
		m_Joysticks[id].m_Ai = true;
		// should be 'child' class that maps to Xbox and PC,
		// but uses same input manager
		m_Joysticks[id].SetMapping("PC_Xbox");
	}

	
	public uint GetSwipeEvents()
	{
		// Read-and-clear: a second call in the same frame returns 0.
		uint ButtonEvent = SwipeEvents.m_ButtonPress;
		SwipeEvents.m_ButtonPress = 0;	
		return ButtonEvent;
	}	
	
	public uint GetMobileUIActions()
	{
		uint action = (uint)CurrentMobUIAction;
		CurrentMobUIAction = MobileUI_Button.MobUI_None;
		return action;
	}

	public uint GetJoyStickButtons(uint joystickId)
	{
		// Outside GAME every joystick id receives, and consumes, the same shared swipe word; in
		// GAME each slot's own word is returned and not cleared.
		if(ZGameStateManager.m_InstanceRef.GetGameState() != ZGameStateManager.GameState.GAME) {
			return GetSwipeEvents();
		}
		return m_Joysticks[joystickId].m_Event.m_ButtonPress;
	}
	
	public void UpdateMobileInput()
	{
		m_UpdateFunction();
		
		if(ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.GAME)
		{
			// Touch and mouse drive player 0 only, and the transfer clears SwipeEvents for the
			// next frame.
			m_Joysticks[0].m_Event.m_ButtonPress = GetSwipeEvents();
		}
		
		if(ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.GAME && 
		   ZGameStateManager.m_InstanceRef.GetNumAi() > 0)
		{
			UpdateAIController();
		}
	}	

	void CalculateSwipeEvent()
	{
		// Maps the swipe to a left-stick bit by OR; Swipe_None clears the whole word, including
		// any button bits set earlier.
		if(currentSwipe == SwipeDirection.Swipe_Up)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickUp;	
		}
		else if(currentSwipe == SwipeDirection.Swipe_Down)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickDown;	
		}
		else if(currentSwipe == SwipeDirection.Swipe_Left)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickLeft;	
		}
		else if(currentSwipe == SwipeDirection.Swipe_Right)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickRight;	
		}
		else if(currentSwipe == SwipeDirection.Swipe_None)
		{
			SwipeEvents.m_ButtonPress = 0;	
		}
	}
	
	void SetButtonEvent()
	{
		if(CurrentButton == ButtonAction.Button_Bottom)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eButtonBottom;
		}
		else if(CurrentButton == ButtonAction.Button_Right)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eButtonRight;	
		}
		else if(CurrentButton == ButtonAction.Button_Start)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eStart;	
		}		
		else if(CurrentButton == ButtonAction.Button_Select)
		{
			SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eSelect;	
		}
	}	
	
	public void UpdateAIController()
	{
		// AI slots are expected at indices 1 to GetNumAi(). m_AiIndex cycles from 0 to n−1, so
		// with two AIs the frames alternate between slots 1 and 2.
		ZFrogAIPlayer ai = (ZFrogAIPlayer)m_Joysticks[m_AiIndex+1];
		ai.CalculateMovement();
		m_AiIndex ++;
		if(m_AiIndex >= ZGameStateManager.m_InstanceRef.GetNumAi())
		{
			m_AiIndex = 0;
		}
	}
	
	public bool IsAi(uint joystickId)
	{
		return m_Joysticks[joystickId].m_Ai;
	}
	
	void UpdateTouch()
	{
		// Only single touches count. The larger axis of this frame's deltaPosition wins, and ties
		// go to the x branch; it needs more than 15 pixels to register. For example, (4, 20) gives
		// Swipe_Up, while (4, 10) clears the word.
		if (Input.touchCount == 1) // user is touching the screen with a single touch
		{
			Touch touch = Input.GetTouch(0); // get the touch
			if (touch.phase == TouchPhase.Moved) // check whether the touch moved
			{
				Vector2 SwipeDisplacement = Input.GetTouch(0).deltaPosition;
				if(Mathf.Abs(SwipeDisplacement.x) < Mathf.Abs(SwipeDisplacement.y))
				{	
					if(SwipeDisplacement.y > 15)
					{
						currentSwipe = SwipeDirection.Swipe_Up;
						SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickUp;
					}
					else if(SwipeDisplacement.y < -15)
					{
						currentSwipe = SwipeDirection.Swipe_Down;
						SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickDown;
					}
					else
					{
						currentSwipe = SwipeDirection.Swipe_None; 
						SwipeEvents.m_ButtonPress = 0;
					}
				}
				else
				{	
					if(SwipeDisplacement.x > 15)
					{
						currentSwipe = SwipeDirection.Swipe_Right;
						SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickRight;
					}
					else if(SwipeDisplacement.x < -15)
					{
						currentSwipe = SwipeDirection.Swipe_Left;
						SwipeEvents.m_ButtonPress = SwipeEvents.m_ButtonPress | (uint)ZJoystickEvent.DigitalButtons.eLeftStickLeft;
					}
					else
					{
						currentSwipe = SwipeDirection.Swipe_None; 
						SwipeEvents.m_ButtonPress = 0;
					}					
				}
			}
		}
	}
	
	/// <summary>
	/// Tap raycasts hit only colliders on layer 17.
	/// </summary>
	int touchLayerMask = 1 << 17;
	GameObject hitObject;
	GameObject camObject;
	Camera cam;
	Ray ray;
	RaycastHit hit;
	uint m_AiIndex = 0;
	
	void UpdateMouse()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A new press clears pending bits and records the swipe start; the raycast runs only
			// when no object is already held from an earlier press.
			SwipeEvents.m_ButtonPress = 0;
			SwipeStart.x = Input.mousePosition.x;
			SwipeStart.y = Input.mousePosition.y;
			
			if(!hitObject)
			{
				// The ray camera is chosen by scene name: the main camera in the two menu scenes,
				// and the UI camera by tag elsewhere.
				if(Application.loadedLevelName == "PR_StartScreenMenus" || Application.loadedLevelName == "PR_MainMenu")
				{
					camObject = GameObject.FindGameObjectWithTag("MainCamera");
				}
				else
				{
					camObject = GameObject.FindGameObjectWithTag("UI_Cam");
				}
				
				cam = camObject.camera;
				ray = cam.ScreenPointToRay(Input.mousePosition);
				
				if(Physics.Raycast(ray, out hit, Mathf.Infinity, touchLayerMask))
				{
					if(hit.collider)
					{
						hitObject = hit.collider.gameObject;
					}
				}
			}
		}	
		else if (Input.GetMouseButton(0))
		{	
			SwipeEnd.x = Input.mousePosition.x;
			SwipeEnd.y = Input.mousePosition.y;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Releasing with a hit object counts as a tap. On a UI button, a Back action sends the
			// Right bit and anything else sends Start; any other object sends Bottom.
			if(hitObject)
			{
				if(CheckMobileUIButton())
				{
					if(CurrentMobUIAction == MobileUI_Button.MobUI_Back)
					{
						CurrentButton = ButtonAction.Button_Right;
					}
					else
					{
						CurrentButton = ButtonAction.Button_Start;
					}
				}
				else
				{
					CurrentButton = ButtonAction.Button_Bottom;
				}
				
				SetButtonEvent();
				hitObject = null;
			}
			else
			{
				// Releasing without a hit object counts as a swipe from the press point to the
				// release point.
				SwipeEnd.x = Input.mousePosition.x;
				SwipeEnd.y = Input.mousePosition.y;
				CalculateSwipe(SwipeStart, SwipeEnd);
				CalculateSwipeEvent();
			}
		}	
		
		// A right mouse release always adds the Right button bit, independent of the left-button
		// handling.
		if(Input.GetMouseButtonUp(1))
		{
			CurrentButton = ButtonAction.Button_Right;
			Debug.Log(CurrentButton);
			SetButtonEvent();
		}
	}	
	
	public enum MobileUI_Button
	{
		MobUI_None,
		MobUI_MainMenu,
		MobUI_Restart,
		MobUI_Resume,
		MobUI_Pause,
		MobUI_Next,
		MobUI_Back
	}
	
	bool CheckMobileUIButton()
	{
		// Only an object named "NameText" counts as a UI button. On a hit, CurrentMobUIAction is
		// left as it was; on a miss it is reset to None.
		if(hitObject.name == "NameText")
		{
			Debug.Log("Start button was hit!");
			return true;
		}
		else
		{
			CurrentMobUIAction = MobileUI_Button.MobUI_None;
			return false;
		}
		
	}
	
	public enum SwipeDirection
	{
		Swipe_None,
		Swipe_Up,
		Swipe_Down,
		Swipe_Right,
		Swipe_Left	
	}
	
	public enum ButtonAction
	{
		Button_Bottom,
		Button_Right,
		Button_Select,
		Button_Start		
	}
	

	
	void CalculateSwipe(Vector2 StartPos, Vector2 EndPos)
	{
		// start − end points against the drag, so a leftward drag gives positive x. A component
		// above 0.785 picks the axis. Dragging from (100,100) to (200,110) gives x ≈ −0.995, so
		// Swipe_Right; an even diagonal gives about 0.707 on each axis, so Swipe_None.
		Vector2 dirVector = StartPos-EndPos;	
		SwipeDirNorm = dirVector.normalized;
		if(SwipeDirNorm.x > 0.785)
		{
			currentSwipe = SwipeDirection.Swipe_Left;
			// Snaps the stored end point onto the chosen axis.
			SwipeEnd.y = SwipeStart.y;
		}
		else if(SwipeDirNorm.x < -0.785)
		{
			currentSwipe = SwipeDirection.Swipe_Right;
			SwipeEnd.y = SwipeStart.y;
		}
		else if(SwipeDirNorm.y > 0.785)
		{
			currentSwipe = SwipeDirection.Swipe_Down;
			SwipeEnd.x = SwipeStart.x;
		}
		else if(SwipeDirNorm.y < -0.785)
		{
			currentSwipe = SwipeDirection.Swipe_Up;
			SwipeEnd.x = SwipeStart.x;	
		}	
		else
		{
			currentSwipe = SwipeDirection.Swipe_None;
			SwipeDirNorm = Vector2.zero;
		}	
	}

	SwipeDirection GetCurrentSwipe()
	{
		// Read-and-clear, like GetSwipeEvents and GetMobileUIActions.
		SwipeDirection CurrentSwipeDir = currentSwipe;
		currentSwipe = SwipeDirection.Swipe_None;
		return CurrentSwipeDir;
	}
	
	public Vector2 GetCurrentSwipeDirNorm()
	{
		Vector2 CurrentSwipeDirNorm = SwipeDirNorm;
		SwipeDirNorm = Vector2.zero;
		return CurrentSwipeDirNorm;
	}
	
	Vector2 SwipeStart;
	Vector2 SwipeEnd;
	Vector2 SwipeDirNorm;
	SwipeDirection currentSwipe;
	ButtonAction CurrentButton;
	public MobileUI_Button CurrentMobUIAction;
	/// <summary>
	/// The shared bit word that touch and mouse write into; it is consumed by GetSwipeEvents or
	/// handed to slot 0.
	/// </summary>
	ZJoystickEvent SwipeEvents = new ZJoystickEvent();
}
