//--------------------------------------------------
//-----------------------------------------------------
public delegate void eCallbackDSFile(DSFile ds);
//---------------------------------------------------
public delegate void eCallbackMapUpdate(cObjectMap Pawn);
//---------------------------------------------------
public delegate void eCallbackHit(cUnitBase Pawn);
//----------------------------------------------------
