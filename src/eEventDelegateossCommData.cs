//--------------------------------------------------
public delegate void eCallbackReceive(bool bResult);
