/*
 * Pools tutorial wrappers by TeachWrapperType. A request first reuses a pooled wrapper whose
 * object is missing or hidden. Otherwise it instantiates a cached prefab template, positions the
 * copy by type and adds the new wrapper to the pool. Both dictionaries are static, so every access
 * shares one pool, and DisposeDict empties the pool of one type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeachPoolManager
{
	private static TeachPoolManager _instance;

	/// <summary>
	/// Holds prefab templates loaded from Resources once per type and reused for every later
	/// instantiation.
	/// </summary>
	private static Dictionary<TeachWrapperType, GameObject> teachObjStencilDict = new Dictionary<TeachWrapperType, GameObject>();

	private static Dictionary<TeachWrapperType, List<TeachWrapper>> teachWrapperDict = new Dictionary<TeachWrapperType, List<TeachWrapper>>();

	public static TeachPoolManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new TeachPoolManager();
			}
			return _instance;
		}
	}

	public void InitTeachPoolManager()
	{
	}

	public TeachWrapper GetTeachWrapper(TeachWrapperType teachWrapperType)
	{
		if (!teachWrapperDict.ContainsKey(teachWrapperType))
		{
			teachWrapperDict.Add(teachWrapperType, new List<TeachWrapper>());
		}
		// The first match wins, so a hidden wrapper is handed out again before any new object is
		// created.
		foreach (TeachWrapper item in teachWrapperDict[teachWrapperType])
		{
			if (!item.IsHaveObj || !item.IsVisible)
			{
				return item;
			}
		}
		GameObject value = null;
		if (!teachObjStencilDict.ContainsKey(teachWrapperType))
		{
			value = Load(teachWrapperType);
			teachObjStencilDict.Add(teachWrapperType, value);
		}
		else
		{
			value = teachObjStencilDict[teachWrapperType];
		}
		GameObject go = UnityEngine.Object.Instantiate(value);
		TeachWrapper teachWrapper = null;
		// TeachCook and Button share one prefab and one position.
		if (teachWrapperType == TeachWrapperType.TeachCook || teachWrapperType == TeachWrapperType.Button)
		{
			teachWrapper = new TeachWrapper();
			go.transform.position = new Vector3(0.5f, -0.5f, 0f);
		}
		else if (teachWrapperType == TeachWrapperType.TeachSelect)
		{
			teachWrapper = new TeachWrapper();
			go.transform.position = new Vector3(127f, -168f, 0f);
		}
		teachWrapper.SetGameObjectToGoWrapper(go);
		teachWrapperDict[teachWrapperType].Add(teachWrapper);
		return teachWrapper;
	}

	private GameObject Load(TeachWrapperType wrapperType)
	{
		string text = string.Empty;
		switch (wrapperType)
		{
		case TeachWrapperType.TeachCook:
		case TeachWrapperType.Button:
			text = "zhiyin_pingmu";
			break;
		case TeachWrapperType.TeachSelect:
			text = "zhiyin_xinlaoshou";
			break;
		}
		return Resources.Load<GameObject>("Prefab/Effects/changjing_output/" + text);
	}

	public void DisposeDict(TeachWrapperType wrapperType)
	{
		// Indexes the dictionary directly, so the type must already have been requested through
		// GetTeachWrapper; otherwise a KeyNotFoundException is thrown.
		foreach (TeachWrapper item in teachWrapperDict[wrapperType])
		{
			item.Dispose();
		}
		// The templates in teachObjStencilDict stay cached after the pool is cleared.
		teachWrapperDict[wrapperType].Clear();
	}
}
