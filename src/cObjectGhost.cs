/*
 * The marker left where the hero last died (or where it respawns): placed at a position, nothing more.
 */
public class cObjectGhost : cObjectBase
{
}
