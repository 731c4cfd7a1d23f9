/*
 * Preloads a fixed number of inactive copies of a resource under one parent object and hands them
 * out in round-robin order. Get does not check whether an object is still in use, so once every
 * copy has been handed out the oldest one is reused. Clear destroys the parent together with all
 * its copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ObjectPool
{
  private List<Component> Pools;
  private GameObject GoParent;
  public readonly string ResourcePath = string.Empty;
  public int CallCount { get; private set; }

  public ObjectPool(string InPath, int Capacity)
  {
    Pools = new List<Component>(Capacity);
    ResourcePath = InPath;
  }

  /// <summary>
  /// Fills the pool up to the capacity given to the constructor, naming the copies "(Pool1)",
  /// "(Pool2)" and so on.
  /// </summary>
  public void Push<T>() where T : cObjectBase
  {
    GoParent = new GameObject(ResourcePath.ToString());

    while (Pools.Count < Pools.Capacity)
    {
      T Componet = ObjectManager.LoadBaseObject<T>(ResourcePath);
      Componet.transform.SetParent(GoParent.transform);

      Componet.bObjectPool = true;
      Componet.gameObject.SetActive(false);

      Componet.name += string.Format("(Pool{0})", (Pools.Count + 1).ToString());
      Pools.Add(Componet);
    }
  }

  /// <summary>
  /// Returns the next slot and restarts from the first after the last. For example, with 3 objects
  /// the calls return slots 0, 1, 2, 0 and so on. StartObjectPool is called on the object before it
  /// is returned.
  /// </summary>
  public T Get<T>() where T : Component
  {
    if ( CallCount >= Pools.Count )
    {
      CallCount = 0;
    }

    T Object = Pools[CallCount++] as T;
    (Object as cObjectBase).StartObjectPool();
      
    

    return Object;
  }

  public void Clear()
  {
    GameObject.Destroy(GoParent);
    CallCount = 0;
    Pools.Clear();

  }


}
