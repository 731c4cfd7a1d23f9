/*
 * Plain component base, not a MonoBehaviour. Owner is set only by the GameObject constructor, and
 * the virtual Tick does nothing here.
 */
using UnityEngine;

public class cNativeCompnentBase
{
    protected GameObject Owner;

    public cNativeCompnentBase()
    {

    }
    public cNativeCompnentBase(GameObject go)
    {
        Owner = go;
    }

    public virtual void Tick()
    {

    }
}
