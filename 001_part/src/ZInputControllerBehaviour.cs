/*
 * Moves a player in discrete one-unit hops driven by a button bitmask. Each frame Update reads
 * this player's button word from ZMobileInputManager and tests it against four masks to pick
 * forward, back, right or left. It then traces for blockers and starts a hop. While a hop runs,
 * m_Delta grows with scaled time and the transform translates until the hop ends, when the
 * leftover distance is snapped. Jump volumes store left and right nodes, which turn a sideways
 * press into a teleport, and an idle player off a platform is traced for water. Start must run
 * first, since it fills the masks, axes and player state.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Input/ZInputController")]
public class ZInputControllerBehaviour : MonoBehaviour {
	public float m_AnimSpeed = 0.5f;
	public float m_MoveSpeed = 1.75f;

	/// <summary>
	/// Set in Start from the inspector values (0.5 / 1.75 ≈ 0.286), so SetSpeed and IncreaseSpeed
	/// keep the animation speed in the same proportion to the move speed.
	/// </summary>
	private float m_AnimRatio = 1.0f;
	public int m_PlayerController = 0;

	private bool m_Enabled = true;

	private GameObject m_LeftJumpNode;
	private GameObject m_RightJumpNode;

	public GameObject m_ViewModel;
	public Animation m_Anim;
	public ZMeshSwapAnimationBehaviour m_MeshSwapAnim;

	private Vector3 m_Forward;
	private Vector3 m_Right;
	private Vector3 m_LastPos;

	public Transform m_TraceAttachment;	// trace from aboe
	public Transform m_DollyForward;	// pivot + right vector
	private bool m_Moving = false;
	/// <summary>
	/// Progress of the current hop. A hop covers a total length of 1 along m_Dir and completes once
	/// this passes 0.95, or the bullet-time limit.
	/// </summary>
	private float m_Delta = 0.0f;
	private Vector3 m_Dir = new Vector3();
	private ZPlayerStateBehaviour m_PlayerState;

	public Transform m_Centroid; // for determining water trace
	private Vector3 m_WaterTrace = new Vector3(0.0f, -1.0f, 0.0f);

	/// <summary>
	/// Edge latch. After a hop or jump-node press it stays false until the button word reads zero,
	/// so holding a direction gives one hop under classic controls; with classic controls off it
	/// re-arms on every idle frame.
	/// </summary>
	bool m_ResetButton = true;
	bool m_ClassicMovement = true;

	// sound props
	public AudioSource m_JumpSound;
	private AudioSource m_JumpSoundClone;
	private uint[] m_ControllerMappings;



	public float m_BulletTimeBias = 10.0f;

	private Vector3 m_LandingPosition;
	/// <summary>
	/// In bullet time a hop ends once m_Delta exceeds this, and a pending bullet death fires past
	/// the same point.
	/// </summary>
	private float m_BulletTimeDeltaLimit = 0.375f;
	private bool m_BulletDeathPending = false;
	public float m_BulletTimeScale = 0.1f;
	uint m_SoundEffect;

	public void OnEnterJumpRightVolume(GameObject gobj) {
		Debug.Log ("Player entered jump right volume. "+gobj+" "+Time.time, this);
		m_RightJumpNode = gobj;
	}

	public void OnEnterJumpLeftVolume(GameObject gobj) {
		Debug.Log ("Player entered jump left volume. "+gobj+" "+Time.time, this);
		m_LeftJumpNode = gobj;
	}

	public void OnEnterJumpClearVolume() {
		Debug.Log ("Player entered jump clear volume. "+Time.time, this);
		m_LeftJumpNode = null;
		m_RightJumpNode = null;
	}

	public void SetBulletDeathPending(bool state) {
		m_BulletDeathPending = state;
	}

	void OnBulletTimeStartReverse()
	{
		ZGameStateManager.m_InstanceRef.SetTimeScale(-m_BulletTimeScale);
		ZGameStateManager.m_InstanceRef.SetBulletTime(true);
	}

	void OnBulletTimeStart()
	{
		ZAudioManager.m_InstanceRef.ChangeMusicPitch(0.75f);
		// The music pitch changes in every case, but the player only enters bullet time in
		// single-player with at least one slot left.
		if (!ZGameStateManager.m_InstanceRef.IsMultiplayer() && m_PlayerState.m_BulletTimeSlots > 0) {
			m_PlayerState.OnEnterBulletTime ();
		}
	}

	void OnBulletTimeStop()
	{
		m_PlayerState.OnExitBulletTime();
	}

	void Start () {
		InitializeControllerMap();
		m_AnimRatio = m_AnimSpeed/m_MoveSpeed;
		// The movement axes are captured once here; later turns of m_DollyForward do not change
		// the hop directions.
		m_Right = m_DollyForward.transform.right;
		m_Forward = m_DollyForward.transform.forward;

		m_PlayerState = gameObject.GetComponent<ZPlayerStateBehaviour>();

		m_ClassicMovement = ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.CLASSIC_CONTROLS);
		// create clone of audio source so it can be played multiple times simultaneously
		if(m_JumpSound) {
			m_JumpSoundClone = Object.Instantiate(m_JumpSound) as AudioSource;
			if(m_JumpSoundClone) {
				m_JumpSoundClone.volume = 0.5f;
			}
		}

		if (m_MeshSwapAnim) {
			m_MeshSwapAnim.SetMesh (0);
		}
		// Offsets the jump effect by controller index: player 0 uses SE_FrogJump, player 1 the
		// next enum value, and so on.
		m_SoundEffect = (uint)((int)ZAudioManager.ZSoundEffect.SE_FrogJump + m_PlayerController);
	}

	public void InitializeControllerMap()
	{
		// Each entry is a bitmask tested against the button word; Update reads index 0 as forward,
		// 1 as back, 2 as right and 3 as left.
		m_ControllerMappings = new uint [] {
			4097u,
			8194u,
			32776u,
			16388u
		};
	}

	/// <summary>
	/// Swaps forward with back and right with left, so a second call restores the layout. The array
	/// must already exist, which Start ensures.
	/// </summary>
	public void InvertControls()
	{
		uint topControl = m_ControllerMappings [0];
		m_ControllerMappings [0] = m_ControllerMappings [1];
		m_ControllerMappings [1] = topControl;

		uint leftControl = m_ControllerMappings[2];
		m_ControllerMappings [2] = m_ControllerMappings [3];
		m_ControllerMappings [3] = leftControl;
	}

	public void SetSpeed(float speed) {
		m_MoveSpeed = speed;
		// With the default ratio, SetSpeed(3.5) gives an animation speed of about 1.0.
		m_AnimSpeed = speed*m_AnimRatio;
	}
	public void IncreaseSpeed(float speed) {
		m_MoveSpeed += speed;
		m_AnimSpeed += speed*m_AnimRatio;
	}

	public void Reset() {
		m_Moving = false;
		m_Delta = 0.0f;
		m_LeftJumpNode = null;
		m_RightJumpNode = null;
		// Uses m_PlayerState, so this needs Start to have run.
		OnBulletTimeStop();
		m_BulletDeathPending = false;
		if(m_Centroid) {
			m_WaterTrace = -Vector3.up;
		}
		if (m_ViewModel) {
			m_ViewModel.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		}
	}

	public void EnableInput() {
		m_Enabled = true;
		m_Moving = false;
		m_Delta = 0.0f;
	}

	public void DisableInput() {
		m_Enabled = false;
		m_Moving = false;
		m_Delta = 0.0f;
	}

	public void OnTeleport(Transform t) {
		Reset();
		if(m_Centroid) {
			// After the reset, the water trace is aimed from this transform toward the centroid
			// rather than straight down.
			m_WaterTrace = m_Centroid.transform.position - transform.position;
			m_WaterTrace.Normalize();
		}
	}

	private void WaterTrace() {
		//
		//	trace down
		//
		if(!m_Moving) {
			// Water is checked only between hops and off platforms; a hit within 1 unit along
			// m_WaterTrace raises the death condition.
			if(!m_PlayerState.IsOnPlatform()) {
				if(m_Centroid) {
					m_WaterTrace = m_Centroid.transform.position - transform.position;
					m_WaterTrace.Normalize();
				}

				if(ZTraceWorld.TraceWater(m_TraceAttachment.transform.position, m_WaterTrace, 1.0f)) {
					Debug.Log("["+Time.time+"] Player entered water death condition.", this);
					m_PlayerState.OnEnterWaterDeathCondition();
				}
			}
		}
	}

	public void FinishMovement() {
		if(m_Moving) {
			float deltaVal = Time.deltaTime*m_MoveSpeed*ZGameStateManager.m_InstanceRef.GetTimeScale();
			m_Delta = m_Delta+deltaVal;
			// Moves exactly the rest of the unit hop: deltaVal + (1 - newDelta) equals 1 -
			// oldDelta. For example, an old delta of 0.6 plus a deltaVal of 0.1 gives a translate
			// of 0.1 + 0.3 = 0.4.
			transform.Translate(m_Dir*(deltaVal+(1.0f-(m_Delta))));
			m_Delta = 0.0f;
			m_Moving = false;
			if (m_MeshSwapAnim) {
				// m_Delta is already 0 here, so the mesh returns to its first frame.
				m_MeshSwapAnim.SetMesh (m_Delta);
			}
		}

		WaterTrace();
	}
	
	void Update () {

		// While the menu is open or input is disabled, nothing advances, including a hop in
		// progress, which freezes partway.
		if(ZGameStateManager.m_InstanceRef.IsGameMenuOpen() || !m_Enabled) {
			return;
		}

		uint buttonPressed = ZMobileInputManager.m_InstanceRef.GetJoyStickButtons((uint)m_PlayerController);

		if (m_Moving) {
			float deltaVal = Time.deltaTime*m_MoveSpeed*ZGameStateManager.m_InstanceRef.GetTimeScale();
			m_Delta = m_Delta+deltaVal;

			// The death condition is raised once the hop passes the limit, but the hop itself
			// keeps moving this frame.
			if(m_BulletDeathPending && m_Delta > m_BulletTimeDeltaLimit && m_PlayerState) {
				OnBulletTimeStop();
				m_PlayerState.OnEnterBulletDeathCondition();
			}

			if((ZGameStateManager.m_InstanceRef.GetBulletTime() && (m_Delta > m_BulletTimeDeltaLimit)) 
				|| m_Delta > 0.95f) {
				// Same remainder snap as FinishMovement, so every completed hop totals exactly 1
				// unit along m_Dir.
				transform.Translate(m_Dir*(deltaVal+(1.0f-(m_Delta))));
				m_Delta = 0.0f;
				m_Moving = false;
				OnBulletTimeStop();
				if (m_MeshSwapAnim) {
					m_MeshSwapAnim.SetMesh (m_Delta);
				}
				// The player state is told of the finished hop only after the final snap and mesh
				// reset.
				m_PlayerState.OnFinishMove();
			}
			else {			
				transform.Translate(m_Dir*deltaVal);
				if (m_MeshSwapAnim) {
					m_MeshSwapAnim.SetMesh (m_Delta);
				}
			}

		}
		else { 
		
			WaterTrace();

			Vector3 dir = Vector3.zero;
			bool pressed = false;

			// Checked in order forward, back, right, left; when several bits are set only the
			// first match counts.
			if((buttonPressed & m_ControllerMappings[0]) != 0) {
				dir = m_Forward;
				pressed = true;
				// rotate forward
				if(m_ViewModel) {
					m_ViewModel.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
				}
			}
			else if((buttonPressed & m_ControllerMappings[1]) != 0) { // turn around
				dir = -m_Forward;
				pressed = true;
				// rotate backward
				if(m_ViewModel) {
					m_ViewModel.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
				}
			}
			else if((buttonPressed & m_ControllerMappings[2]) != 0) {
				dir = m_Right;
				pressed = true;

				if(m_ViewModel) {
					m_ViewModel.transform.localRotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
				}

				// A stored jump node replaces the hop: the player is turned about the dolly pivot
				// and then placed at the node's position and rotation. The node is consumed and
				// the method returns, so no trace or hop happens this frame.
				if(m_ResetButton && m_RightJumpNode) {
					transform.RotateAround(m_DollyForward.transform.position, m_DollyForward.transform.forward, -90.0f);
					transform.position = m_RightJumpNode.transform.position;
					transform.rotation = m_RightJumpNode.transform.rotation;
					m_RightJumpNode = null;
					m_ResetButton = false;


					return;
				}

			}
			else if((buttonPressed & m_ControllerMappings[3]) != 0) {
				dir = -m_Right;
				pressed = true;
				if(m_ViewModel) {
					m_ViewModel.transform.localRotation = Quaternion.Euler(0.0f, 270.0f, 0.0f);
				}
				if(m_ResetButton && m_LeftJumpNode) {
					transform.RotateAround(m_DollyForward.transform.position, m_DollyForward.transform.forward, 90.0f);
					transform.position = m_LeftJumpNode.transform.position;
					transform.rotation = m_LeftJumpNode.transform.rotation;
					m_LeftJumpNode = null;
					m_ResetButton = false;
					return;
				}
			}

			// add trace for move
			if(buttonPressed != 0 && m_ResetButton && pressed) {
				Vector3 traceLoc = m_TraceAttachment.transform.position;
				if(ZTraceWorld.TraceBlockingVolume(ref traceLoc, ref dir, 0.75f)) {
					dir = Vector3.zero;
				}
				// moving two frogs we also have to trace for the second frog 
				else if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.TWO_FROG
					&& ZGameStateManager.m_InstanceRef.BlockingTraceAll(dir)) {
					dir = Vector3.zero;
				}
				else {
					// perform the move
					m_Moving = true;
					m_Dir = dir;

					if(m_Anim) {
						m_Anim.Play("Jump");
						// Scales the jump animation by the same time scale as the translation, so
						// it stays in step with the hop.
						m_Anim["Jump"].speed = m_AnimSpeed*ZGameStateManager.m_InstanceRef.GetTimeScale();
					}
					ZAudioManager.m_InstanceRef.PlayPlayerSoundEffect((ZAudioManager.ZSoundEffect)m_SoundEffect, m_PlayerState.m_PlayerAudio);
				}
				m_ResetButton = false;
			}

			// Re-arms the latch on a frame with no buttons, or on every idle frame when classic
			// controls are off.
			if(buttonPressed == 0 || !m_ClassicMovement) {
				m_ResetButton = true;
			}
		}
	}	
	
	public void SetJumpSE(uint soundEffect)
	{
		m_SoundEffect = soundEffect;
	}
}
