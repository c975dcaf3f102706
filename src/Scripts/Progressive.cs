using UnityEngine;

public class ProgressiveClass {
	protected float m_dwUpdateTime;
	protected float m_dwMinUpdateTime;
	protected float m_dwMaxUpdateTime;
	protected float m_dwCurrentUpdateTime;
	protected int m_i64ResetThreshold;
	protected int m_i64MinIncrement;
	protected int m_i64MaxIncrement;
	protected int m_i64CurrentValue;
	protected int m_i64ResetValue;
	protected int m_i64Ceiling;
	protected double m_dResetChance;
	protected bool m_bUseCeiling;

    /// <summary>
	///  Constructor for ProgressiveClass
    /// </summary>
    /// <param name="i64CurrentValue">The starting value of the progressive</param>
    /// <param name="i64ResetThreshold">The value at or above which the progressive may reset</param>
    /// <param name="dResetChance">The chance (0 to 1) of a reset once the threshold is reached</param>
	public ProgressiveClass( int i64CurrentValue, int i64MinIncrement, int i64MaxIncrement, int i64ResetThreshold, int i64ResetValue, int i64Ceiling, bool bUseCeiling, float dwMinUpdateTime, 
        float dwMaxUpdateTime, double dResetChance ) {

        m_i64CurrentValue = i64CurrentValue;
        m_i64MinIncrement = i64MinIncrement;
        m_i64MaxIncrement = i64MaxIncrement;
        m_i64ResetThreshold = i64ResetThreshold;
        m_i64ResetValue = i64ResetValue;
        m_dwMinUpdateTime = dwMinUpdateTime;
        m_dwMaxUpdateTime = dwMaxUpdateTime;
        m_dResetChance = dResetChance;
        m_bUseCeiling = bUseCeiling;
        m_i64Ceiling = i64Ceiling;
        CalculateCurrentUpdateTime();
        m_dwUpdateTime = PhantomUtil.PhantomGetTimeMS();

    }
    ~ProgressiveClass() {

    }
    
    public int GetCurrentValue() {

        return m_i64CurrentValue;

    }
    public void SetCurrentValue( int i64NewValue ) {

            m_i64CurrentValue = i64NewValue;

    }

    public void DecreaseCurrentValue( int i64DecreaseBy )
    {
        m_i64CurrentValue -= i64DecreaseBy;
    }

    public void ResetCurrentValue() {

        m_i64CurrentValue = m_i64ResetValue;

    }

    public bool Update() {

        // if it's time to update, update it
        if ( (PhantomUtil.PhantomGetTimeMS() - m_dwUpdateTime) >= m_dwCurrentUpdateTime ) {

            // randomly select value to increment by
            if ( m_i64MaxIncrement > m_i64MinIncrement )
                m_i64CurrentValue += Random.Range( m_i64MinIncrement, m_i64MaxIncrement + 1 );
            else
                m_i64CurrentValue += m_i64MinIncrement;

            // check against the current ceiling
            if ( m_bUseCeiling == true && m_i64CurrentValue > m_i64Ceiling )
                m_i64CurrentValue = m_i64Ceiling;

            // check against the reset threshold, if we've crossed it, roll randomly against reset chance
            if ( m_i64CurrentValue >= m_i64ResetThreshold ) {

                if ( Random.Range(0.0f, 1.0f) < m_dResetChance ) {

                    // reset the progressive
                    m_i64CurrentValue = m_i64ResetValue;

                }

            }

            // calculate the next update time
            CalculateCurrentUpdateTime();

            m_dwUpdateTime = PhantomUtil.PhantomGetTimeMS();

            return true;
        }

        return false;

    }

    public void CalculateCurrentUpdateTime() {
        
        if ( m_dwMaxUpdateTime > m_dwMinUpdateTime )
            m_dwCurrentUpdateTime = Random.Range( m_dwMinUpdateTime, m_dwMaxUpdateTime );
        else
            m_dwCurrentUpdateTime = m_dwMinUpdateTime;

    }
}
