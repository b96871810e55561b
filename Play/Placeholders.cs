using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Fills a script's unset inspector fields (public, not static, not [NonSerialized]) with blank
/// placeholders of their type, named after the field, as a saved scene would hold them. Fields
/// already set by the scene builder are left alone.
/// </summary>
public static class Placeholders
{
	class Spec
	{
		public int length;
		public Type[] each;
	}

	// Array lengths: the highest index the code uses + 1, with the component each element must
	// carry. Arrays not listed get one element; the builder makes the arrays whose elements differ
	// by index.
	static readonly Dictionary<string, Spec> specs = new Dictionary<string, Spec>();

	// Fields that the code checks for null, or reads only on the buttons the builder wires.
	static readonly HashSet<string> optional = new HashSet<string>
	{
		"Button_SubMenu.gems", "Button_SubMenu.coins",
		// Read only by the character buttons, which the builder gives theirs.
		"Button_SubMenu.characterSelectLabel",
		// Copied from UIManager when the main scene loads.
		"Localization.languageIcon",
	};

	// The stand-ins of NGUI, iTween and the other plug-ins: their own fields are not inspector data.
	static readonly HashSet<string> standIns = new HashSet<string>
	{
		"UIWidget", "UILabel", "UISprite", "UISlider", "UICheckbox", "UITexture", "UIFont", "UIRoot",
		"iTween", "iTweenPath", "CameraFade", "MeleeWeaponTrail",
	};

	static Placeholders()
	{
		Size("UIManager.levelUpLabels", 3);
		Size("UIManager.abilityBuyNowLabels", 5);
		Size("UIManager.abilityLabels", 13, typeof(UILabel));
		Size("UIManager.abilityLabels_Level", 5);
		Size("UIManager.abilityTitles", 5, typeof(UILabel));
		Size("UIManager.ability", 6);
		Size("UIManager.abilityParticles", 6);
		Size("UIManager.weapons", 18);
		Size("UIManager.optionSliders", 3);
		Size("UIManager.levelUpAssets", 5, typeof(UILabel));
		Size("UIManager.mainUIAssets", 4);
		Size("UIManager.storeIAPLabels", 0);
		Size("UIManager.bannerAdUI", 0);
		Size("UIManager.freeGemLabels", 0);
		Size("CutsceneManager.cameras", 4);
		Size("CutsceneManager.swipes", 2);
		Size("IAP_Manager.promoAssets", 6);
		Size("Localization.fonts", 3);
		Size("NimusBattleManager.bombs", 3, typeof(Rigidbody));
		Size("Player_RageManager.armorMaterial", 0);
		Size("Player_RageManager.hairMaterial", 0);
		// RealLevel indexes Levels and reaches 6 (the boss level).
		Size("TrackPool.Levels", 7);
		Size("Sections", 2);
		// Indexed by TrackPool.CurrentLevel.
		Size("AudioMusic.levelMusic", 7);
		Size("ChallengesManager.progressLabels", 3);
	}

	static void Size(string field, int length, params Type[] each)
	{
		specs[field] = new Spec { length = length, each = each };
	}

	/// <summary>
	/// Fills the unset fields of script, making the placeholder objects children of its own object
	/// unless parents names another parent for a field.
	/// </summary>
	public static void Fill(Component script, Dictionary<string, Transform> parents = null)
	{
		FillObject(script, script.GetType().Name, "", script.transform, parents, 0);
	}

	/// <summary>
	/// Fills every script in the scene that the builder did not fill itself; their placeholders
	/// become children of the script's own object.
	/// </summary>
	public static void FillAll()
	{
		foreach (GameObject go in new List<GameObject>(Engine.AllObjects))
		{
			if (go == null)
			{
				continue;
			}
			foreach (Component component in go.GetComponents<Component>())
			{
				if (IsGameType(component.GetType()))
				{
					Fill(component);
				}
			}
		}
	}

	static void FillObject(object target, string typeName, string prefix, Transform home, Dictionary<string, Transform> parents, int depth)
	{
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || !IsGameType(field.DeclaringType))
			{
				continue;
			}
			string key = typeName + "." + field.Name;
			if (optional.Contains(key))
			{
				continue;
			}
			Transform parent = home;
			if (parents != null && parents.ContainsKey(field.Name))
			{
				parent = parents[field.Name];
			}
			Spec spec;
			if (!specs.TryGetValue(key, out spec) && !specs.TryGetValue(field.Name, out spec))
			{
				spec = null;
			}
			string name = prefix + field.Name;
			object value = field.GetValue(target);
			Type type = field.FieldType;

			bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
			if (type.IsArray || isList)
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				if (!CanMake(element))
				{
					continue;
				}
				IList items = value as IList;
				if (items == null || items.Count == 0)
				{
					items = NewList(type, element, spec != null ? spec.length : 1);
					field.SetValue(target, items);
				}
				for (int i = 0; i < items.Count; i++)
				{
					if (IsUnset(items[i]))
					{
						items[i] = Make(element, name + "[" + i + "]", parent, spec, depth);
					}
				}
			}
			else if (CanMake(type) && IsUnset(value))
			{
				field.SetValue(target, Make(type, name, parent, spec, depth));
			}
		}
	}

	// An array or List<> of length empty slots.
	static IList NewList(Type type, Type element, int length)
	{
		if (type.IsArray)
		{
			return Array.CreateInstance(element, length);
		}
		IList list = (IList)Activator.CreateInstance(type);
		for (int i = 0; i < length; i++)
		{
			list.Add(null);
		}
		return list;
	}

	// A destroyed engine object counts as unset, as in Unity.
	static bool IsUnset(object value)
	{
		if (value == null)
		{
			return true;
		}
		UnityEngine.Object obj = value as UnityEngine.Object;
		return !ReferenceEquals(obj, null) && obj == null;
	}

	static bool IsGameType(Type type)
	{
		return type != null && type.Namespace == null && !standIns.Contains(type.Name);
	}

	// A data class held in a script's field, such as a TrackPool level.
	static bool IsPlainData(Type type)
	{
		return type.IsClass && !type.IsAbstract && IsGameType(type) && !typeof(UnityEngine.Object).IsAssignableFrom(type)
			&& type.GetConstructor(Type.EmptyTypes) != null;
	}

	static bool CanMake(Type type)
	{
		return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)
			|| type == typeof(AudioClip) || IsPlainData(type);
	}

	static object Make(Type type, string name, Transform parent, Spec spec, int depth)
	{
		if (type == typeof(AudioClip))
		{
			return new AudioClip(name);
		}
		if (IsPlainData(type))
		{
			object data = Activator.CreateInstance(type);
			if (depth < 3)
			{
				FillObject(data, type.Name, name + ".", parent, null, depth + 1);
			}
			return data;
		}
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		if (spec != null)
		{
			foreach (Type each in spec.each)
			{
				go.AddComponent(each);
			}
		}
		if (type == typeof(GameObject))
		{
			return go;
		}
		if (type == typeof(Transform))
		{
			return go.transform;
		}
		Component component = Find(go, type);
		if (component == null)
		{
			component = go.AddComponent(Concrete(type));
		}
		// A placeholder script needs its own references too (a track piece's nodes, say).
		if (IsGameType(type) && depth < 3)
		{
			FillObject(component, type.Name, "", go.transform, null, depth + 1);
		}
		return component;
	}

	public static Component Find(GameObject go, Type type)
	{
		foreach (Component component in go.GetComponents<Component>())
		{
			if (type.IsInstanceOfType(component))
			{
				return component;
			}
		}
		return null;
	}

	static Type Concrete(Type type)
	{
		if (type == typeof(Collider))
		{
			return typeof(BoxCollider);
		}
		if (type == typeof(Renderer))
		{
			return RendererType();
		}
		return type;
	}

	/// <summary>
	/// The renderer to add for a mesh (Renderer itself when the engine lets it be added).
	/// </summary>
	public static Type RendererType()
	{
		if (!typeof(Renderer).IsAbstract)
		{
			return typeof(Renderer);
		}
		return typeof(Renderer).Assembly.GetType("UnityEngine.MeshRenderer") ?? typeof(Renderer);
	}
}
