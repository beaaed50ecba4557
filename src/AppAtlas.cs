/*
 * Hands out UI atlases by name and counts how many holders use each one. AppAtlasMgr is a static
 * facade over an AtlasPool component. BackAtlasProxy chooses either the pool's common atlas (index
 * 0) or a numbered back atlas. It gets the back atlas through AppAtlasPockerBackMgr, which turns
 * the index into a name. AtlasPool loads each atlas once from Resources under "Atlas/", caches it,
 * and raises or lowers its count on every get and put. AppAtlasMgr.OnInit must run before anything
 * uses Inst.
 */
using UnityEngine;

public class AppAtlasMgr
{
	private static AppAtlasMgr _inst = null;
	
	private AtlasPool	atlasPool;
	// 背面配置
	public AppAtlasPockerBackMgr pockerBack;

	public class AtlasItem
	{
		public UIAtlas atlas;
		public string name;
		
		public int ref_count;
	};

	public static AppAtlasMgr Inst
	{
		get {
			return _inst;
		}
	}

	public void OnInit(AtlasPool pool)
	{
		atlasPool = pool;
		// Inst is null until this point and again after OnRelease.
		_inst = this;
		
		pockerBack = new AppAtlasPockerBackMgr();	
		pockerBack.OnInit();
	}
	
	public void OnRelease()
	{
		atlasPool = null;
		_inst = null;
		
		pockerBack.OnRelease();
	}
	
	public AtlasItem GetAtlas(string name)
	{
		return atlasPool.GetAtlas(name);
	}
	
	public void PutAtlas(AtlasItem item)
	{
		atlasPool.PutAtlas(item);
	}
	
	public UIAtlas GetCommAtlas()
	{
		return atlasPool.comAtlas;
	}
}




public class AppAtlasPockerBackMgr
{
	public void OnInit()
	{
		
	}
	
	public void OnRelease()
	{
		
	}
	
	// 背面配置
	public AppAtlasMgr.AtlasItem GetBackAtlas(int idx)
	{
		string name = GetAtlasName(idx);
		if (name == null)
		{
			return null;
		}
		// Goes through AppAtlasMgr.Inst, so AppAtlasMgr.OnInit must have run first.
		return AppAtlasMgr.Inst.GetAtlas(name);
	}
	
	public void		PutBackAtlas(AppAtlasMgr.AtlasItem item)
	{
		AppAtlasMgr.Inst.PutAtlas(item);
	}
	
	// 根据 index 返回 图集
	private string GetAtlasName(int idx)
	{
		// Only index 1 has a name. Every other index gives null, and GetBackAtlas then returns
		// null without touching the pool.
		if (idx == 1)
		{
			return "back1";
		}
		return null;
	}
}


public class BackAtlasProxy
{
	// 为空 : 普通图集
	// 不为空: 牌背图集
	private UIAtlas			_atlas;
	private AppAtlasMgr.AtlasItem _atlasItem;
	
	public BackAtlasProxy()
	{
		Clear();
	}
	
	public UIAtlas atlas
	{
		get{
			return _atlas;
		}
	}
	
	private void Clear()
	{
		_atlas = null;
		_atlasItem = null;
	}
	
	// 牌 类型为 0 时, 牌面图集放置在 comm 图集中
	private void LoadCommAtlas()
	{
		_atlasItem = null;
		_atlas = AppAtlasMgr.Inst.GetCommAtlas();
	}
	
	private void LoadIdxAtlas(int idx)
	{
		_atlasItem = AppAtlasMgr.Inst.pockerBack.GetBackAtlas(idx);
		if (_atlasItem != null)
		{
			_atlas = _atlasItem.atlas;
		}
	}
	
	public void OnInitAtlas(int idx)
	{
		if (idx == 0)
		{
			LoadCommAtlas();
			return;
		}
		
		LoadIdxAtlas(idx);
	}
	
	public void CleanAtlas()
	{
		// For the common atlas _atlasItem stays null, so only pooled items are handed back. The
		// Inst check lets cleanup run after the manager has been released.
		if (_atlasItem != null && AppAtlasMgr.Inst != null)
		{
			AppAtlasMgr.Inst.pockerBack.PutBackAtlas(_atlasItem);
		}
		Clear();
	}
}

public class AtlasPool : MonoBehaviour 
{
	public UIAtlas comAtlas;
	
	private System.Collections.Generic.List<AppAtlasMgr.AtlasItem> cacheList = new System.Collections.Generic.List<AppAtlasMgr.AtlasItem>();
	
	void Awake()
	{
		OnInit();
	}
	
	void OnDestroy()
	{
		OnRelease();
	}
	
	public void OnInit()
	{
		cacheList.Clear();
	}
	
	public void OnRelease()
	{
		cacheList.Clear();
	}
	
	private  AppAtlasMgr.AtlasItem FindInList(string name)
	{
		for (int i = 0; i < cacheList.Count; i++)
		{
			// Linear search by exact name. Entries are never removed, so the list grows by one for
			// each distinct name loaded.
			if (cacheList[i].name == name)
			{
				return cacheList[i];
			}
		}
		return null;
	}
	
	private  UIAtlas AddAtlas(string name)
	{
		string	path = "Atlas/" + name;
		
		// For example, name "back1" loads the asset at Resources path "Atlas/back1".
		UIAtlas atlas = Resources.Load (path, typeof(UIAtlas)) as UIAtlas;
		if (atlas == null)
		{
			Debug.LogError("加载图集失败, path: " + path);
		}
		return atlas;
	}
	
	public AppAtlasMgr.AtlasItem GetAtlas(string name)
	{
		AppAtlasMgr.AtlasItem item = FindInList(name);
		
		if (item != null)
		{
			item.ref_count++;
			return item;
		}
		
		UIAtlas atlas = AddAtlas(name);
		if (atlas == null)
		{
			return null;
		}
		
		item = new AppAtlasMgr.AtlasItem();
		// A fresh item starts at 1, and each later cache hit adds 1.
		item.ref_count = 1;
		item.name = name;
		item.atlas = atlas;
		
		cacheList.Add(item);
		
		return item;
	}
	
	public void PutAtlas(AppAtlasMgr.AtlasItem item)
	{
		if (item == null)
		{
			return;
		}
		// Only decrements. The item stays in cacheList at any count, so the next GetAtlas for that
		// name reuses it without reloading.
		item.ref_count--;
	}
}
