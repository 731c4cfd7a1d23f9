/*
 * Creates, tracks and destroys game objects built from prefabs under Resources/Prefab. Loaded
 * prefab components are cached by GameObject name in TemplateCached, instances made from them are
 * recorded in InstanceList, and per-path ObjectPool instances sit in Pools. SpawnObject prefers a
 * pool and falls back to a fresh tracked instance. StartUp fills the cache and pools for a level,
 * ReleaseInstanceAll empties all three, and the next StartUp refills them. On top of this sit
 * helpers that aim and fire projectiles from table data, place particles, and lay road maps side
 * by side in a row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CreativeSpore.SuperTilemapEditor;

public static class ObjectManager
{
	//! Object Pool
	private static Dictionary<string, ObjectPool> Pools = new Dictionary<string, ObjectPool>();

	//! Component Cached
	private static Dictionary<string, Component> TemplateCached = new Dictionary<string, Component>();

    //! GameObject Cached
    private static List<GameObject> InstanceList = new List<GameObject>();

	/// <summary>
	/// Creates the pool only on the first call for a path; later calls return that pool and ignore
	/// Count.
	/// </summary>
	public static ObjectPool InitPools(string ResourcePath, int Count = 12)
	{
		if(Pools.ContainsKey(ResourcePath) == false)
		{
			Pools.Add(ResourcePath, new ObjectPool(ResourcePath, Count));
		}

		return Pools[ResourcePath];
	}

	/// <summary>
	/// Each level caches whole prefab folders first, then single templates; the Game level then
	/// builds pools with a count of 12 for items and for the two projectile prefabs that
	/// SpawnProjectileByUnit asks for, while Title loads nothing.
	/// </summary>
	public static void StartUp(eGameLevel id)
	{
		switch (id)
		{
			case eGameLevel.Title:
                {

                }
                break;

            case eGameLevel.Lobby:
				{
					ChachedTemplate<TilemapGroup>("Prefab/Object/Map/Lobby");

					LoadObjectTemplate<cObjectAnimAssets>("AnimAssets");
                    LoadObjectTemplate<cObjectLobby>("Lobby");
                    LoadObjectTemplate<cUnitHeroLobby>("HeroLobby");
                }
                break;

            case eGameLevel.Game:
                {
                    ChachedTemplate<cMisc>("Prefab/Object/Misc");
                    ChachedTemplate<cProjectile>("Prefab/Object/Projectile");
                    ChachedTemplate<cProps>("Prefab/Object/Props");
                    ChachedTemplate<cParticle>("Prefab/Particle");

                    LoadObjectTemplate<cObjectAnimAssets>("AnimAssets");
                    LoadObjectTemplate<cUnitHero>("Hero");
                    LoadObjectTemplate<cUnitEnemy>("Enemy");
                    LoadObjectTemplate<cObjectMap>("Map");
                    LoadObjectTemplate<cObjectTile>("Tile");
                    LoadObjectTemplate<cObjectItem>("Item");
                    LoadObjectTemplate<cObjectGhost>("Ghost");

                    ObjectManager.InitPools("Item", 12).Push<cObjectItem>();
                    ObjectManager.InitPools("Projectile/Projectile", 12).Push<cProjectile>();
                    ObjectManager.InitPools("Projectile/ProjCannon", 12).Push<cProjectile>();
                }
                break;
        }
	}

	//! 게임 오브젝트 하나를 불러와서 템플릿에 캐시한다 : FullPath(Resources폴더의 시작점 부터 확장자 없는 쿼리를 작성 / Prefab/ 이하부터 작성)
	public static T LoadTemplate<T>(string FullPath) where T : Component
	{
		// The cache check uses only the last path segment ("Object/Hero" checks "Hero"), while the
		// store below uses the loaded prefab's GameObject name, so a later call hits the cache
		// only when the two agree; folders cached by ChachedTemplate are found here too, since
		// both use bare names.
		string UnitPath = System.IO.Path.GetFileName(FullPath);
		if(TemplateCached.ContainsKey(UnitPath) == false)
		{
			T LoadComp = Resources.Load<T>(string.Format("Prefab/{0}", FullPath) );		//Prefab폴더는 공통 경로이므로 생략한다

			if(LoadComp != null)
			{
                TemplateCached[LoadComp.gameObject.name] = LoadComp;

				GameConsole.CLog.Log("Load Complete Template : " + LoadComp.gameObject.name);
				return LoadComp;
			}
			else
			{
				return null;
			}
		}
		else
		{
			// The as-cast yields null when the cached component is not a T; no fresh load is tried
			// in that case.
			return TemplateCached[UnitPath] as T;
		}
	}

    //! 폴더 하나에 있는 모든 하위 폴더를 로드해서 템플릿에 캐시한다 : Path(Resources 폴더 이하의 경로를 작성한다)
    public static void ChachedTemplate<T>(string Path) where T : Component
    {
        // Loads every T found under Path; on name clashes the entry already cached is kept, and
        // the total logged below counts all found assets, including skipped duplicates.
        T[] DataList = Resources.LoadAll<T>(Path);

        for (int i = 0; i < DataList.Length; i++)
        {
            T LoadComp = DataList[i];

            if (false == TemplateCached.ContainsKey(LoadComp.gameObject.name))
            {
                TemplateCached[LoadComp.gameObject.name] = LoadComp;

                GameConsole.CLog.Log("Load Complete ChachedTemplate : " + LoadComp.gameObject.name);
            }
        }

        GameConsole.CLog.Log("Load Complete ChachedTemplate Total : " + DataList.Length.ToString());
    }

    //! 사용할 오브젝트의 리소스 이름으로 존재하는 경우 불러온다
    public static T LoadObjectTemplate<T>(string ObjectName) where T : Component
    {
        // Prefixed with Object/, so "Hero" resolves to Resources path Prefab/Object/Hero, or to
        // any template already cached under the name Hero.
        string FullPath = string.Format("Object/{0}", ObjectName);
        return LoadTemplate<T>(FullPath);
    }

	//! 사용할 파티클의 리소스 이름으로 존재하는 경우 불러온다
	public static T LoadParticleTemplate<T>(string ObjectName) where T : Component
	{
        string FullPath = string.Format("Particle/{0}", ObjectName);
		return LoadTemplate<T>(FullPath);
	}
    
	//! CacheManager로 만들어진 모든 오브젝트는 파괴한다 
	public static void ReleaseInstanceAll()
    {
		// Pools are cleared before the tracked instances are destroyed.
		foreach(KeyValuePair<string, ObjectPool> pair in Pools)
		{
			pair.Value.Clear();
		}
        
		for(int i = 0; i < InstanceList.Count; i++)
		{
			GameObject.Destroy(InstanceList[i]);
		}

		//! Object Pool을 제외한 모든 동적할당 객체 삭제
		InstanceList.Clear();

		//! 템플릿 캐시 메모리 삭제(Destroy된거 수정시 에디터가 에러 뿜어댐 : 참조만 제거해야 한다)
		TemplateCached.Clear();
    }

	//! 오브젝트 파괴
	public static void ReleaseInstance(cObjectBase c)
	{
		// Pooled objects go back through EndObjectPool instead of being destroyed; all others are
		// destroyed only if they are tracked in InstanceList.
		if(c != null)
		{
			if(c.IsObjectPool)
			{
				c.EndObjectPool();
			}
			else
			{
				ReleaseInstance(c.gameObject);
			}
		}
	}
	
	//! 오브젝트 리스트에 있으면 파괴
	public static void ReleaseInstance(GameObject go)
	{
        // A GameObject that was not created through this class is ignored, not destroyed.
        if (InstanceList.Contains(go))
        {
			//!캐쉬 리스트에서 제거
            InstanceList.Remove(go);

			//! 파괴
			GameObject.Destroy(go);
			go = null;
        }
	}
    
	public static GameObject LoadGameObject(string ObjectName)
	{
		//! 기본 3D 오브젝트 : Hero, Enemy
		Component LoadComp = LoadObjectTemplate<Component>(ObjectName);

		if(LoadComp)
		{
            //! 클래스로 가져오는게 아니라 gameObect를 소스코드로 붙여서 리턴한다
            Component InstanceComp = GameObject.Instantiate(LoadComp);
            // Instantiate appends "(Clone)" to the name; copying the template name back keeps the
            // instance's name equal to its cache key.
            InstanceComp.gameObject.name = LoadComp.gameObject.name;

            // Tracking lets ReleaseInstanceAll and ReleaseInstance destroy it later.
            InstanceList.Add(InstanceComp.gameObject);

            return InstanceComp.gameObject;
		}

		return null;
	}

	//! 동적으로 오브젝트를 생성할 때 사용 - 게임오브젝트를 리턴하지 않고 유저 클래스를 반환한다
	public static T LoadBaseObject<T>(string ObjectName) where T : Component
	{
		GameObject go = LoadGameObject(ObjectName);
		if(go != null)
		{
			// When the new object has no T component the method returns null, but the instance
			// stays alive and tracked.
			T Comp = go.GetComponent<T>();
			if(Comp)
			{
				return Comp;
			}
		}

		//! 동적 할당 실패
		return null;
	}

    /// <summary>
    /// A pool is used only when one was created under exactly this name, such as
    /// "Projectile/ProjCannon"; otherwise each call instantiates and tracks a new object.
    /// </summary>
    public static T SpawnObject<T>(string ObjectName) where T : Component
    {
        //! Pool에서 가져오기
        if (Pools.ContainsKey(ObjectName))
        {
            return Pools[ObjectName].Get<T>();
        }

        //! Pool이 없을 때 생성
        return ObjectManager.LoadBaseObject<T>(ObjectName);
    }

	public static cObjectBase CopyObject(cObjectBase obj)
	{
		if(obj != null)
		{
			//! 게임오브젝트를 직접 생성
			cObjectBase Comp = GameObject.Instantiate<cObjectBase>(obj);
			// Parenting under the source's parent and copying name and layer place the clone
			// beside the source in the hierarchy.
			Comp.transform.SetParent(obj.transform.parent, false);
			Comp.name = obj.name;
			Comp.gameObject.layer = obj.gameObject.layer;

			InstanceList.Add(Comp.gameObject);
			return Comp;
		}

        return null;
	}

	/// <summary>
	/// Returns null when obj is null or when the clone is not a T.
	/// </summary>
	public static T CopyObject<T>(cObjectBase obj) where T : cObjectBase
	{
        //! 게임오브젝트를 직접 생성

        return CopyObject(obj) as T;
	}

	public static void SpawnProjectileByUnit(cUnitBase Spawner)
	{
		if(Spawner)
		{
			// Projectile data is looked up by the spawner's ActorIndex; with no matching row,
			// nothing spawns and no sound plays.
			GameTBL.cProjectileData ProjData = TableManager.ProjectileTable.FindData(Spawner.ActorIndex);
			if(ProjData != null)
			{
				eDirection eDir = (eDirection)Spawner.DirType;
                string ProjKey = string.Empty;

                // Cannon data uses the ProjCannon prefab and every other type uses the plain
                // Projectile prefab, matching the two pools that StartUp creates for the Game
                // level.
                switch ((eProjectileType)ProjData.Type)
                {
                    default:
                        {
                            ProjKey = "Projectile";
                        }
                        break;

                    case eProjectileType.Cannon:
                        {
                            ProjKey = "ProjCannon";
                        }
                        break;
                }

                List<Vector3> PosCacheList = new List<Vector3>();

				int Creating = ProjData.Creating;
				float Range = ProjData.Range;
   
				//! 카운트 별 각도 값 미리 구하기
				float AngleCount = Range * (Creating-1);
				for(int i = 0; i < Creating; i++)
				{
					Vector3 ShootAngle = Vector3.zero;

					//! 각도 구하기
					ShootAngle.z += Range * i;

					//! 캐클의 중심에서 퍼지도록 조정
					ShootAngle.z -= AngleCount * 0.5f;

					//! 리스트에 보관
					PosCacheList.Add(ShootAngle);
				}
          
				//! 회전 방향 구하기
				for(int i = 0; i < Creating; i++)
				{
					// Each offset is added to the spawner's own Euler angles around z, so the fan
					// turns with the spawner.
					Quaternion ShootRot = Spawner.transform.rotation;

                    Vector3 vAngle = ShootRot.eulerAngles + PosCacheList[i];
                    ShootRot.eulerAngles = vAngle;
                    
                    // All projectiles start at the spawner's Front point, then receive the spawner
                    // tag, hit particle and table values.
                    cProjectile Comp = ObjectManager.SpawnProjectile(ProjKey, Spawner.Front.position, ShootRot);
					if(Comp)
					{
                        Comp.SpawnerTag = Spawner.tag;
						Comp.HitParticle = ProjData.HitParticle;

                        cProjectile.FProjectileData ByEntity = new cProjectile.FProjectileData(ProjData.Sprite, ProjData.Scale, ProjData.BoxRange, ProjData.Destroyer, ProjData.Speed, ProjData.bRot);

                        Comp.SetInfo(Spawner.ActorIndex);
						Comp.SetInfo(ByEntity);

                        // One spawn particle is created per projectile; an empty SpawnParticle
                        // name makes SpawnParticle return null, so nothing appears.
                        ObjectManager.SpawnParticle(ProjData.SpawnParticle, Spawner.Front.position);
					}
				}
                
                // The sound plays once per call at the spawner's Center, even when Creating is
                // zero.
                AudioPlayer.PlaySfxAtPoint(ProjData.SpawnAudio, Spawner.Center.position);
            }
        }
	}

    public static cProjectile SpawnProjectile(string ProjName, Vector3 vPos, eDirection Dir)
    {
        // Both overloads prefix Projectile/, matching the pool keys made in StartUp, so
        // projectiles come from a pool whenever one exists.
        cProjectile Proj = ObjectManager.SpawnObject<cProjectile>(string.Format("Projectile/{0}", ProjName));
        if (Proj)
        {
            Proj.transform.position = vPos;
            Proj.SetDirection(Dir);
        }

        return Proj;
    }

    public static cProjectile SpawnProjectile(string ProjName, Vector3 vPos, Quaternion Rot)
    {
        cProjectile Proj = ObjectManager.SpawnObject<cProjectile>(string.Format("Projectile/{0}", ProjName));
        if (Proj)
        {
            Proj.transform.position = vPos;
            Proj.transform.rotation = Rot;
        }

        return Proj;
    }


	public static cParticle SpawnParticle(string ParticleName, Vector3 SpawnPos)
	{
		// Null or empty names return null without loading anything; particles are not pooled, so
		// each call creates a new tracked instance.
		if(ParticleName == null || ParticleName.Equals(string.Empty) == true)
		{
			return null;
		}

		cParticle ParticleObj = LoadBaseObject<cParticle>(ParticleName);

		if(ParticleObj == null)
		{
			GameConsole.CLog.Log(string.Format("NotFound Particle Object {0}", ParticleName));
			return null;
		}

		ParticleObj.transform.position = SpawnPos;

		return ParticleObj;
	}

	public static cParticle SpawnParticleAttached(string ParticleName, Transform AttachedTrans)
	{
		// The particle is spawned at zero and then parented with worldPositionStays false, so it
		// sits at the local origin of AttachedTrans and moves with it.
		cParticle ParticleObj = ObjectManager.SpawnParticle(ParticleName, Vector3.zero);

		if(ParticleObj != null)
		{
			ParticleObj.transform.SetParent(AttachedTrans, false);
		}

        return ParticleObj;
	}

	public static cParticle SpawnParticleParent(string ParticleName, Transform AttachedTrans)
	{
		return SpawnParticleAttached(ParticleName, AttachedTrans);
	}

    public static int GetTileMapIndex(TilemapGroup CheckMap)
    {
        if(CheckMap != null)
        {
            // Returns the index of the first tilemap named "tiles" in any letter case, so layers
            // Background and Tiles give 1; a null group or no match gives 0.
            for(int i = 0; i < CheckMap.Tilemaps.Count; i++)
            {
                string TileGroup = CheckMap.Tilemaps[i].name.ToLower();
                if(TileGroup.CompareTo("tiles") == 0)
                {
                    return i;
                }
            }
        }

        return 0;
    }

    //! 맵을 생성해주는 함수
	//! 레벨 생성(Map=XXXX)
    public static void SpawnMap(eMapSector SectorID, List<int> RoadList)
    {
        TilemapGroup CurMap = null;
        TilemapGroup PrevMap = null;

        //! 로드리스트 카운트 + 1번 만큼 스폰한다. 마지막 로드 스테이지 이후에 클리어 조건 오브젝트를 스폰하기 위해
        for(int i = 0; i < RoadList.Count + 1; i++)
        {
            // TileIndex refers to PrevMap, the map spawned in the previous pass, and is used both
            // for the goal position and for offsetting the current map.
            int TileIndex = ObjectManager.GetTileMapIndex(PrevMap);
            int LoadLevelIndex = 0;
            if (i == RoadList.Count)
            {
                //? 마지막 로드 스테이지 이후에 클리어 조건 오브젝트(몬스터 처치or다음 지역)를 생성한다.
                //? 조건은 Run 중에 체크해야 한다

                //! 위치는 가장 마지막에 생성된 맵 위치에... Map Game Index == 0 (다음 로드 시작 포지션)
                float cellSize = PrevMap.Tilemaps[TileIndex].CellSize.x;
                // The goal sits half the width of the last map's tile layer plus one cell to the
                // right of that map's origin; with a width of 40 and a cell size of 1 that is
                // origin x + 21.
                Vector3 spawnPos = new Vector3(PrevMap.Tilemaps[TileIndex].MapBounds.size.x * 0.5f + cellSize, 0f, 0f);

                cMisc GoalObj = ObjectManager.SpawnObject<cMisc>("Misc/Goal");
                GoalObj.transform.position = PrevMap.transform.position + spawnPos;
            }
            else
            {
                //! 스테이지(룰) 생성
                LoadLevelIndex = RoadList[i];
            }

            //! 레벨 생성(Map/Sector/Road_XXX)
            string LevelPath = string.Format("Map/{0}/Road_{1}", SectorID.ToString(), LoadLevelIndex);
            // Maps come from a pool when one exists for this path, otherwise from a fresh tracked
            // instance.
            CurMap = ObjectManager.SpawnObject<TilemapGroup>(LevelPath);
                        
            // The first map keeps its spawned position; each later map starts at the previous
            // map's origin plus the width of that map's tile layer, so a previous map at x 0 that
            // is 40 wide puts this one at x 40.
            if(PrevMap != null)
            {
                //! 월드 좌표 설정
                Vector3 spawnPos = PrevMap.transform.position;
                spawnPos.x += PrevMap.Tilemaps[TileIndex].MapBounds.size.x;

                if(CurMap)
                {
                    CurMap.transform.position = spawnPos;
                }
                else
                {
                    GameConsole.CLog.Log(string.Format("CurMap Nullptr LoadLevelIndex({0})", LoadLevelIndex));
                    GameConsole.CLog.Log(string.Format("CurMap Failed Path({0})", LevelPath));
                }
            }
                        
            // A failed load leaves PrevMap null, so the next map is not repositioned and
            // GetTileMapIndex falls back to 0.
            PrevMap = CurMap;
        }
    }
}
