using UnityEngine;

//! \addtogroup LadyFrog
/*! @{ */

//! Steal mechanic for LadyFrog mode.
public class ZFrogSteal : MonoBehaviour {

    //! Array of materials can assign to this object.
    public Material[] m_Materials;

    //! Pointer to particle system.
    public GameObject m_ParticleSystem;

    //! Emitters that are switched on when stealing is activated.
    public ParticleEmitter[] m_InitialParticles;

    //! Fourth level ring that is popped when LadyFrog has sufficient stones.
    public ParticleEmitter m_Ring;

    //! Sets number of stones.
    private int m_LadyFrogCount;

    //! Whether LadyFrog is currently active.
    private bool m_StealEnable;

    //! Colors of progress.
    //! Progressively brighter colors.
    public Color[] m_Colors = new Color[5];

    //! How many emitters to increment each level.
    public int[] m_RingEnergy = new int[3];

    //! Used to increment emitters.
    private float m_GrowthFactor = 1.5f;

    //! Initializes variables.
    private void Start() {
        m_LadyFrogCount = 0;
        ChangeSize( 1.5f );
        
        for(int a = 0; a < m_InitialParticles.Length; a++) {
            m_InitialParticles[a].emit = false;
        }
        
        BoxCollider frogCollider = GetComponent<BoxCollider>();
        if( ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.LADY_FROG ) {
            frogCollider.enabled = false;
        }
        else {
            frogCollider.enabled = true;
        }
        
        m_StealEnable = false;
    }

    //! Collision logic, which includes give and take logic.
    //! Takes place on a trigger event using box colliders.
    private void OnTriggerEnter( Collider other ) {
        if( m_LadyFrogCount >= 3 && m_StealEnable ) { // no more stealing for me
            return;
        }

        ZFrogSteal lhs = other.GetComponent<ZFrogSteal>();
        
        if( lhs ) {
            if( m_StealEnable ) {   // we have the ball
                if( lhs.m_LadyFrogCount > 0 ) {   // other guy has balls
                    lhs.DecrementFrog();
                }
                else {                            // other guy has no balls, no point in continuing
                    return;
                }
                
                if( lhs.m_LadyFrogCount <= 0 ) {
                    lhs.OnDeactivate();
                }
                
                IncrementFrog();                  // our balls gets bigger
                
                if( m_LadyFrogCount >= 0 ) {      // render our balls
                    ParticleRenderer renderer = m_ParticleSystem.GetComponent<ParticleRenderer>();
                    renderer.enabled = true;
                }
            }
            else if( lhs.m_StealEnable ) {
                if( m_LadyFrogCount > 0 ) {       // if we have balls
                    DecrementFrog();
                }
                else {                            // have no balls, no point in continuing
                    return;
                }
                
                if( m_LadyFrogCount <= 0 ) {
                    OnDeactivate();
                }
                
                lhs.IncrementFrog();
                
                if( lhs.m_LadyFrogCount >= 0 ) {  // render their balls
                    ParticleRenderer renderer = lhs.m_ParticleSystem.GetComponent<ParticleRenderer>();
                    renderer.enabled = true;
                }
            }
        }
    }
    
    public bool FacingFrog(ZFrogSteal other) {
        float selfLength = MaxComponent( MultiplyVector( transform.position, VectorAbs( transform.forward ) ) );
        float otherLength = MaxComponent( MultiplyVector( other.transform.position, VectorAbs( transform.forward ) ) );
        int forward = (int)MaxComponent( transform.forward );
        
        if( forward < 0 ) {
            if( selfLength > otherLength + 0.00001f ) {
                return true;
            }
        }
        else {
            if( selfLength < otherLength + 0.00001f ) {
                return true;
            }
        }
        
        return false;
    }

    private Vector3 VectorAbs( Vector3 lhs ) {
        return new Vector3( Mathf.Abs( lhs.x ), Mathf.Abs( lhs.y ), Mathf.Abs( lhs.z ) );
    }

    private Vector3 MultiplyVector( Vector3 lhs, Vector3 rhs ) {
        return new Vector3( lhs.x * rhs.x, lhs.y * rhs.y, lhs.z * rhs.z );
    }

    private float MaxComponent( Vector3 lhs ) {
        return (int)(lhs.x) == 0 ? ((int)(lhs.y) == 0 ? lhs.z : lhs.y) : lhs.x;
    }

    //! Public getter to check how many stones of either player.
    public int GetLadyFrogCount() {
        return m_LadyFrogCount;
    }

    //! Set whether player can steal or not.
    //! \param[in] activate Can steal if true i.e. on.
    public void StealActivate( bool activate ) {
        m_StealEnable = activate;
    }

    //! Set when player faces one another and can now steal.
    public void OnActivate() {
        m_Ring.gameObject.SetActiveRecursively( true );

        ParticleRenderer ringRenderer = m_Ring.gameObject.GetComponent<ParticleRenderer>();
        ringRenderer.enabled = true;

            IncrementFrog();

            ParticleRenderer renderer = m_ParticleSystem.GetComponent<ParticleRenderer>();
            renderer.enabled = true;
            
        for(int a = 0; a < m_InitialParticles.Length; a++) {
            m_InitialParticles[a].gameObject.SetActiveRecursively(  true );
        }
    }

    //! Called when both players are pointing away i.e. not stealing.
    //! All emitters set to starting value.
    public void OnDeactivate() {
        ParticleEmitter emitter = m_ParticleSystem.GetComponent<ParticleEmitter>();

        if( m_Ring ) {
            m_Ring.gameObject.SetActiveRecursively( false );
            m_Ring.minEmission = m_RingEnergy[0];
            m_Ring.maxEmission = m_RingEnergy[0];
        }
        if( emitter ) {
            emitter.minEmission = 5;
            emitter.maxEmission = 5;
        }

        Reset();
        m_LadyFrogCount = 0;
        ParticleRenderer renderer = m_ParticleSystem.GetComponent<ParticleRenderer>();
        renderer.enabled = false;
    }

    //! Helper function to reduce number of stones.
    private void DecrementFrog() {
        Reset();

        ParticleEmitter emitter = m_ParticleSystem.GetComponent<ParticleEmitter>();

        if( emitter ) {
            emitter.minEmission /= m_GrowthFactor;
            emitter.maxEmission /= m_GrowthFactor;
        }

        RemoveColor( m_LadyFrogCount );

        m_LadyFrogCount--;
    }

    //! Helper function to increment number of stones.
    private void IncrementFrog() {
        if( m_LadyFrogCount >= 3 ) {
            return;
        }

        ParticleEmitter emitter = m_ParticleSystem.GetComponent<ParticleEmitter>();

        if( emitter ) {
            emitter.minEmission *= m_GrowthFactor;
            emitter.maxEmission *= m_GrowthFactor;
        }

        m_LadyFrogCount++;

        if( m_Ring ) {
            m_Ring.minEmission = m_RingEnergy[m_LadyFrogCount - 1];
            m_Ring.maxEmission = m_RingEnergy[m_LadyFrogCount - 1];
        }

        AddColor( m_LadyFrogCount );
    }

    //! Called when player moves away from other.
    private void Reset() {
        ResetColor();
        ChangeMaterial( 0 );
        ChangeSize( 1.5f );
    }

    //! Change materials to reflect level.
    //! Sets the material in the renderer.
    //! \param[in] index Index into material array.
    private void ChangeMaterial( int index ) {
        ParticleRenderer particleRenderer = m_ParticleSystem.GetComponent<ParticleRenderer>();
        particleRenderer.material = m_Materials[index];
    }

    //! Resets the color array to a fresh one of the same length.
    //! Called at new set of levels.
    private void ResetColor() {
        ParticleAnimator particleAnimator = m_ParticleSystem.GetComponent<ParticleAnimator>();
        particleAnimator.colorAnimation = new Color[particleAnimator.colorAnimation.Length];
    }

    //! Adds color.
    //! Only those at index values below passed in.
    //! \param[in] index Index into array of colors.
    private void AddColor( int index ) {
        ParticleAnimator particleAnimator = m_ParticleSystem.GetComponent<ParticleAnimator>();
        Color[] particleColorAnimation = new Color[particleAnimator.colorAnimation.Length];

        for(int a = 0; a < particleColorAnimation.Length; ++a) {
            particleColorAnimation[a] = Color.white;
        }

        particleColorAnimation[index - 1] = m_Colors[index - 1];

        if( index != 1 ) {
            particleColorAnimation[index] = m_Colors[index];
        }

        particleAnimator.colorAnimation = particleColorAnimation;
    }

    //! Remove color.
    //! Resets color to white.
    //! Only those at index values below passed in.
    //! \param[in] index Index into color array.
    private void RemoveColor( int index ) {
        ParticleAnimator particleAnimator = m_ParticleSystem.GetComponent<ParticleAnimator>();
        Color[] particleColorAnimation = new Color[particleAnimator.colorAnimation.Length];

        for(int a = 0; a < particleColorAnimation.Length; ++a) {
            particleColorAnimation[a] = Color.white;
        }

        particleColorAnimation[index - 1] = Color.white;
        
        if( index != 1 ) {
            particleColorAnimation[index] = Color.white;
        }

        particleAnimator.colorAnimation = particleColorAnimation;
    }

    //! Change size of particles.
    //! \param[in] size Value to change the size of particles to.
    private void ChangeSize( float size ) {
        if( m_ParticleSystem ) {
            ParticleAnimator particleAnimator = m_ParticleSystem.GetComponent<ParticleAnimator>();
            particleAnimator.sizeGrow = size;
        }
    }

    //! Tints the second half of the color animation green, keeping alpha.
    private void ChangeColors() {
        ParticleAnimator particleAnimator = m_ParticleSystem.GetComponent<ParticleAnimator>();
        Color[] particleColorAnimation = new Color[particleAnimator.colorAnimation.Length];
        
        for( int a = 0; a < particleAnimator.colorAnimation.Length; ++a ) {
            if( a > particleAnimator.colorAnimation.Length / 2 - 1 ) {
                particleColorAnimation[a] = new Color( 0.5f, 1.0f, 0.0f, particleAnimator.colorAnimation[a].a );
            }
            else {
                particleColorAnimation[a] = particleAnimator.colorAnimation[a];
            }
        }

        particleAnimator.colorAnimation = particleColorAnimation;
    }

    //! Sets every color of the animation to white, keeping alpha.
    private void ResetColors() {
        ParticleAnimator particleAnimator = m_ParticleSystem.GetComponent<ParticleAnimator>();
        Color[] particleColorAnimation = new Color[particleAnimator.colorAnimation.Length];
        
        for( int a = 0; a < particleAnimator.colorAnimation.Length; ++a ) {
            particleColorAnimation[a] = new Color( 1.0f, 1.0f, 1.0f, particleAnimator.colorAnimation[a].a );
        }
        
        particleAnimator.colorAnimation = particleColorAnimation;
    }
}

/*! @} */
