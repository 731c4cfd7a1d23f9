//--------------------------------------------------

public enum eUnitType
{
    Hero = 0,
    Enemy,
    /// <summary>
    /// MAX is 2, counting Hero and Enemy.
    /// </summary>
    MAX    
}
