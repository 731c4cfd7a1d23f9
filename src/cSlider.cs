/// <summary>
/// Holds a slider count and speed set through two setters.
/// </summary>
public class cSlider 
{
    int     m_iCount;
    float   m_fSpeed;

    public void SetSliderCount(int iCnt)
    {
        m_iCount = iCnt;
    }

    public void SetSpeed(float fSpd)
    {
        m_fSpeed = fSpd;
    }
}
