/*
 * Loads prefabs, textures and materials from Resources and holds them in a lazily created
 * singleton. LoadStaticResource builds the persistent UI panels, effect prefabs and quality
 * assets, while LoadDynamicResource first destroys and then rebuilds the object pools for enemy
 * attack shells, foods and chests, each pool making instances through a factory method in this
 * class. On the worst performance configuration fewer shell and food types are loaded, effect
 * prefabs are skipped, and food lookups map unloaded types to id 0.
 */
using UnityEngine;

public class ResourceMgr
{
	// 最大敌人攻击物品体数量
	const int ENEMY_ATTACK_SHELL_NUM = 7;
	// 敌人头像个数
	public const int ENEMY_HEAD_TEX_NUM = 4;
	
	// 食物个数
	public const int FOOD_NUM = 7;
	public const int PRE_FOOD_MAX_NUM = 2;
	// 大脑食物id
	public const int BRAIN_ID = 1;
	
	// 初始宝箱个数
	public const int CHEST_INIT_NUM = 5;
	// 每次宝箱不足添加数量
	public const int CHEST_ADD_NUM = 1; 
	
	// 食物名称
	public static string[] FOOD_NAMES = new string[FOOD_NUM] { "Banana", "Brain", "Cake", "Coconut", "Forage", "Turkey", "Watermelon" };
	
	
	private static ResourceMgr g_Instance;
	/// <summary>
	/// Created on the first call and reused after that; the private constructor leaves this as the
	/// only way to get an instance.
	/// </summary>
	public static ResourceMgr Instance()
	{
		if (g_Instance == null)
		{
			g_Instance = new ResourceMgr();
		}
		return g_Instance;
	}
	
	private ResourceMgr()
	{
	}
	

    
	
	// 敌人血条
	public GameObject enemyHp_Prefab;
	

	
	// 宝箱预制体
	private GameObject m_Chest_Prefab;
	// 宝箱控制器预制体池
	public ObjectPool<ChestController> m_ChestController_Pools;
	
	// for UI=======Start
	
	// 武器项目预制体
	public GameObject weaponItem_Prefab;
	// 背包panel预制体
	public GameObject backpackPanel_Prefab;
	// 背包panel
	public GameObject backpackPanel_GameObject;
	
	// 日志项目预制体
	public GameObject diaryItem_Prefab;
	// 日志panel预制体
	public GameObject diaryPanel_Prefab;
	// 日志panel
	public GameObject diaryPanel_GameObject;
	
	// 每日任务项目预制体
	public GameObject dailyTaskItem_Prefab;
	// 每日任务panel预制体
	public GameObject dailyTaskPanel_Prefab;
	// 每日任务panel
	public GameObject dailyTaskPanel_GameObject;

	// 老虎机项目预制体
	public GameObject slotItem_Prefab;
	// 老虎机panel预制体
	public GameObject slotPanel_Prefab;
	// 老虎机panel
	public GameObject slotPanel_GameObject;

	// 商城项目预制体
	public GameObject shopItem_Prefab;
	// 商城panel预制体
	public GameObject shopPanel_Prefab;
	// 商城panel
	public GameObject shopPanel_GameObject;

    // DailyBonus panel预制体
    public GameObject dailyBonusPanel_Prefab;
    // DailyBonus panel
    public GameObject dailyBonusPanel_GameObject;

    // LimitedTimeOffer panel预制体
    public GameObject limitedTimePanel_Prefab;
    // LimitedTimeOffer panel
    public GameObject limitedTimePanel_GameObject;
    // for UI=======End

    // bomb
    public GameObject bomb_Prefab;
	public GameObject bigClamp_Bomb_Prefab;
	public GameObject beer_Bomb_Prefab;
	public GameObject attackEffect_Prefab;

	public Material terrainMtl_Complex;
    public Texture bullTex1;
    public Texture bullTex2;

	#region
	
	// 敌人攻击物品体预制体
	private GameObject[] m_EnemyAttackShell_Prefabs = new GameObject[7];   
	// 敌人攻击物品体预制体池        
	public ObjectPool<EnemyAttackShell>[] m_EnemyAttackShell_Pools = new ObjectPool<EnemyAttackShell>[7];
	
	// 敌人头像数组
	private Texture[] enemyHeadTexs = new Texture[4];	
	
	// 食物预制体
	GameObject[] m_Food_Prefabs = new GameObject[FOOD_NUM];
	// 食物控制器预制体池
	public ObjectPool<FoodController>[] m_FoodController_Pools = new ObjectPool<FoodController>[FOOD_NUM];
	
	#endregion
	
	#region 公共资源
	
	// 静态资源加载
	public void LoadStaticResource()
	{
		// for UI
		LoadBackpackUI();
		// Every UI loader instantiates a new panel, so a second LoadStaticResource call leaves the
		// earlier panels alive and only repoints the fields.
		LoadDiaryUI();
		LoadDailyTaskUI();
		LoadSlotUI();
		LoadShopUI();
        LoadDailyBonusUI();
        LoadLimitedTimeUI();

        // for effect
        LoadEffect();

        // for terrain quality
        Load_QualityResource();

    }
	
	// 动态资源加载
	public void LoadDynamicResource()
	{
		// 销毁资源
		DestoryDynamicResource();
		// 加载敌人相关资源
		LoadEnemyResource();
		// 加载食物资源
		LoadFoodResource();
		// 加载宝箱
		LoadChestResource();
	}
	
	// 销毁动态
	public void DestoryDynamicResource()
	{
		// 销毁敌人相关资源
		DestoryEnemyResource();
		// 销毁食物资源
		DestoryFoodResource();
		// 销毁宝箱
		DestoryChestResource();
	}
	
	#endregion 
	
	#region 敌人
	
	// 敌人攻击物品体相关方法======
	private EnemyAttackShell NewEnemyAttackShell(int id)
	{
		// Pool factory for shell type id; the id must be one LoadEnemyAttackShell filled, or there
		// is no prefab to instantiate.
		GameObject obj = GameObject.Instantiate(m_EnemyAttackShell_Prefabs[id]) as GameObject;
		EnemyAttackShell shell = obj.GetComponent<EnemyAttackShell>();
		shell.IReset();
		return shell;
	}
	
	public EnemyAttackShell GetEnemyAttackShell(int id, int lvId)
	{
		// id must be below the number of pools LoadEnemyAttackShell made, which on the worst
		// configuration is LOAD_ENEMY_SHELL_TYPE_NUM rather than 7.
		EnemyAttackShell go = m_EnemyAttackShell_Pools[id].Obtain();
		return go;
	}
	
	
	private void DestoryEnemyResource()
	{
		// 销毁敌人攻击物预制体池
		for(int i=0;i<m_EnemyAttackShell_Pools.Length;i++) {
			// The null check covers slots left unloaded on the worst configuration; nulling each
			// pool lets the next load start from fresh pools.
			if (m_EnemyAttackShell_Pools[i] != null)
			{
				m_EnemyAttackShell_Pools[i].DestoryAll();
				m_EnemyAttackShell_Pools[i] = null;
			}
		}
	}
	
	private void LoadEnemyResource()
	{
		//加载敌人攻击物品
		LoadEnemyAttackShell();
		
		// 加载敌人头像
		LoadEnemyTex();
		
		// 加载敌人血条
		LoadEnemyHpPrefab();
	}
	
	
	private void LoadEnemyAttackShell()
	{
		// num bounds writes into the prefab and pool arrays, both sized 7, so
		// LOAD_ENEMY_SHELL_TYPE_NUM has to stay at or below 7.
		int num = ENEMY_ATTACK_SHELL_NUM;
		if(PerformanceUtil.IsWorstConfigure)
			num = PerformanceUtil.LOAD_ENEMY_SHELL_TYPE_NUM;

		for (int i = 0; i < num; i++)
		{
			m_EnemyAttackShell_Prefabs[i] = Resources.Load("Enemy/EnemyAttackShell_" + i) as GameObject;
			// Each shell type gets its own pool, wired to NewEnemyAttackShell by id, with the type
			// index passed to Init.
			m_EnemyAttackShell_Pools[i] = new ObjectPool<EnemyAttackShell>(2, 2);
			m_EnemyAttackShell_Pools[i].NewObjectById = new ObjectPool<EnemyAttackShell>.Delegate_NewObject_ById(NewEnemyAttackShell);
			m_EnemyAttackShell_Pools[i].Init(i);
		}
	}
	
	private void LoadEnemyTex()
	{
		for (int i = 0; i < ENEMY_HEAD_TEX_NUM; ++ i)
		{
			// Asset names count from 1: slot 0 holds enemy_head1 and slot 3 holds enemy_head4, so
			// GetEnemyHeadTex takes ids 0 to 3.
			enemyHeadTexs[i] = Resources.Load("Enemy/Texs/enemy_head" + (i + 1)) as Texture;
		}
	}
	
	public Texture GetEnemyHeadTex(int id)
	{
		return enemyHeadTexs[id];
	}
	
	
	private void LoadEnemyHpPrefab()
	{
		enemyHp_Prefab = Resources.Load("Enemy/HPProgress") as GameObject;
	}
	
	#endregion
	
	#region 食物
	
	// 食物相关方法=============
	private FoodController NewFoodController(int id)
	{
		GameObject go = GameObject.Instantiate(m_Food_Prefabs[id]) as GameObject;
		
		// The controller may sit on a child of the prefab root, so the search covers descendants,
		// and the pool holds the controller rather than the root object.
		FoodController foodCtrl = go.GetComponentInChildren<FoodController>();
		foodCtrl.IReset();
		return foodCtrl;
	}
	
	public FoodController GetFoodController(int id)
	{
		// On the worst configuration pools past LOAD_FOOD_TYPE_NUM were never created, so such ids
		// fall back to 0, the Banana pool, and the Id set below records the id actually used.
		if(PerformanceUtil.IsWorstConfigure && id  > PerformanceUtil.LOAD_FOOD_TYPE_NUM - 1)
			 id = 0;

		FoodController go = m_FoodController_Pools[id].Obtain();
		
		go.Id = id;
		return go;
	}
	
	public ObjectPool<FoodController> GetFoodPool(int id)
	{
		// Same fallback as GetFoodController, so both map a given id to the same pool.
		if(PerformanceUtil.IsWorstConfigure && id  > PerformanceUtil.LOAD_FOOD_TYPE_NUM - 1)
			   id = 0;
		return m_FoodController_Pools[id];
	}
	
	private void DestoryFoodResource()
	{
		// Same teardown as the shell pools: skip empty slots, empty each pool, then clear the
		// slot.
		for(int i=0;i<m_FoodController_Pools.Length;i++) {
			if (m_FoodController_Pools[i] != null)
			{
				m_FoodController_Pools[i].DestoryAll();
				m_FoodController_Pools[i] = null;
			}
		}
	}
	
	private void LoadFoodResource()
	{
		int num = FOOD_NUM;
		if(PerformanceUtil.IsWorstConfigure)
			num = PerformanceUtil.LOAD_FOOD_TYPE_NUM;
		
		for (int i = 0; i < num; i++)
		{
			// Food ids are positions in FOOD_NAMES, which also name the asset: id 1 loads
			// Food/Brain, matching BRAIN_ID.
			m_Food_Prefabs[i] = Resources.Load("Food/" + FOOD_NAMES[i]) as GameObject;
			// 大脑的总数和抛射频率提高
			m_FoodController_Pools[i] = i == BRAIN_ID ? new ObjectPool<FoodController>(6, 4) : new ObjectPool<FoodController>(2, 2);
			m_FoodController_Pools[i].NewObjectById = new ObjectPool<FoodController>.Delegate_NewObject_ById(NewFoodController);
			m_FoodController_Pools[i].Init(i);
		}
	}
	
	#endregion
	
	#region 宝箱
	
	// 宝箱相关方法=============
	private ChestController NewChestController()
	{
		// Unlike the food and shell pools, the single chest pool uses the id-less NewObject
		// factory and the plain Init call.
		GameObject go = GameObject.Instantiate(m_Chest_Prefab) as GameObject;
		
		ChestController chest = go.GetComponentInChildren<ChestController>();
		chest.IReset();
		return chest;
	}
	
	public ChestController GetChestController()
	{
		// The pool is null until LoadDynamicResource has run and again after
		// DestoryDynamicResource.
		ChestController chest = m_ChestController_Pools.Obtain();
		return chest;
	}
	
	private void DestoryChestResource()
	{
		// 销毁宝箱预制体池
		if (m_ChestController_Pools != null)
		{
			m_ChestController_Pools.DestoryAll();
			m_ChestController_Pools = null;
		}
	}
	
	private void LoadChestResource()
	{
		m_Chest_Prefab = Resources.Load("Prop/chest") as GameObject;
		// The pool takes CHEST_INIT_NUM and CHEST_ADD_NUM as its two sizes, where the food and
		// shell pools use fixed numbers.
		m_ChestController_Pools = new ObjectPool<ChestController>(CHEST_INIT_NUM, CHEST_ADD_NUM);
		// 物品控制
		m_ChestController_Pools.NewObject = NewChestController;
		m_ChestController_Pools.Init();
	}
	
	#endregion
	
	#region UI
	
	// 加载背包UI
	private void LoadBackpackUI()
	{
		// 武器项目预制体
		weaponItem_Prefab = Resources.Load("UI/WeaponItem") as GameObject;
		// 背包panel预制体
		backpackPanel_Prefab = Resources.Load("UI/BackpackPanel") as GameObject;
		
		// One panel per UI is created here, hidden with all its children, and marked
		// DontDestroyOnLoad so it outlives scene loads; the same three steps repeat in every UI
		// loader below.
		backpackPanel_GameObject = GameObject.Instantiate(backpackPanel_Prefab) as GameObject;
		backpackPanel_GameObject.SetActiveRecursively(false);
		GameObject.DontDestroyOnLoad(backpackPanel_GameObject);
	}
	
	// 加载日志UI
	private void LoadDiaryUI()
	{
		// 日志项目预制体
		diaryItem_Prefab = Resources.Load("UI/DiaryItem") as GameObject;
		
		// 日志panel预制体
		diaryPanel_Prefab = Resources.Load("UI/DiaryPanel") as GameObject;
		
		diaryPanel_GameObject = GameObject.Instantiate(diaryPanel_Prefab) as GameObject;
		diaryPanel_GameObject.SetActiveRecursively(false);
		GameObject.DontDestroyOnLoad(diaryPanel_GameObject);
	}
	
	// 加载每日挑战UI
	private void LoadDailyTaskUI()
	{
		// 每日挑战项目预制体
		dailyTaskItem_Prefab = Resources.Load("UI/DailyTaskItem") as GameObject;
		
		// 每日挑战panel预制体
		dailyTaskPanel_Prefab = Resources.Load("UI/DailyTaskPanel") as GameObject;
		
		dailyTaskPanel_GameObject = GameObject.Instantiate(dailyTaskPanel_Prefab) as GameObject;
		dailyTaskPanel_GameObject.SetActiveRecursively(false);
		GameObject.DontDestroyOnLoad(dailyTaskPanel_GameObject);
	}

	private void LoadSlotUI()
	{
		// 老虎机项目预制体
		slotItem_Prefab = Resources.Load("UI/SlotItem") as GameObject;
		
		// 老虎机panel预制体
		slotPanel_Prefab = Resources.Load("UI/SlotPanel") as GameObject;
		
		slotPanel_GameObject = GameObject.Instantiate(slotPanel_Prefab) as GameObject;
		slotPanel_GameObject.SetActiveRecursively(false);
		GameObject.DontDestroyOnLoad(slotPanel_GameObject);
	}

	private void LoadShopUI()
	{
		// 商城项目预制体
		shopItem_Prefab = Resources.Load("UI/ShopItem") as GameObject;
		
		// 商城panel预制体
		shopPanel_Prefab = Resources.Load("UI/ShopPanel") as GameObject;
		
		shopPanel_GameObject = GameObject.Instantiate(shopPanel_Prefab) as GameObject;
		shopPanel_GameObject.SetActiveRecursively(false);
		GameObject.DontDestroyOnLoad(shopPanel_GameObject);
	}

    private void LoadDailyBonusUI()
    {
        // DailyBonus panel预制体
        dailyBonusPanel_Prefab = Resources.Load("UI/DailyBonusPanel") as GameObject;

        // The DailyBonus and LimitedTime loaders have no item prefab; only the panel itself is
        // loaded and kept.
        dailyBonusPanel_GameObject = GameObject.Instantiate(dailyBonusPanel_Prefab) as GameObject;
        dailyBonusPanel_GameObject.SetActiveRecursively(false);
        GameObject.DontDestroyOnLoad(dailyBonusPanel_GameObject);
    }

    private void LoadLimitedTimeUI()
    {
        // LimitedTimeOffer panel预制体
        limitedTimePanel_Prefab = Resources.Load("UI/LimitedTimePanel") as GameObject;

        limitedTimePanel_GameObject = GameObject.Instantiate(limitedTimePanel_Prefab) as GameObject;
        limitedTimePanel_GameObject.SetActiveRecursively(false);
        GameObject.DontDestroyOnLoad(limitedTimePanel_GameObject);
    }
	#endregion
	private void LoadEffect()
	{
		// On the worst configuration the effect fields keep whatever they held, null unless set
		// before, so code using these prefabs has to allow for null.
		if(PerformanceUtil.IsWorstConfigure)
			return;
		
		bomb_Prefab = Resources.Load("Effect/Weapon/Bomb") as GameObject;
		bigClamp_Bomb_Prefab = Resources.Load("Effect/Weapon/BigClamp_Eff") as GameObject;
		beer_Bomb_Prefab =  Resources.Load("Effect/Weapon/BeerShellEjector_Eff") as GameObject;
		attackEffect_Prefab = Resources.Load("Effect/Weapon/AttackedEffect_S") as GameObject;
	}
	
	// quality resource
	private void Load_QualityResource()
	{
		if(!PerformanceUtil.IsWorstConfigure)
		{
       		terrainMtl_Complex= Resources.Load("Quality/_Tmesh_2") as Material;
           	bullTex1 = Resources.Load("Quality/niu_tex5") as Texture;
           	bullTex2 =  Resources.Load("Quality/niu_tex4") as Texture;
		}
		else
		{
			// Only the terrain material is cleared here; bullTex1 and bullTex2 keep their earlier
			// values.
			terrainMtl_Complex = null;
		}
	}
}
