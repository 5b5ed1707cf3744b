using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The main scene, built in code: what the Unity scene held (the engine's scene file is not part of the scripts).
// One GameObject per manager and database, every serialized field given what the inspector gave it, then activated.
// No game logic here.
public static class MainScene
{
    // The scene's one instance of each of these
    static readonly string[] sceneObjects = {
        "GameManager", "Menu", "MenuButtonController", "OverviewManager", "BestiaryManager", "HeroManager", "SkillManager", "TalentManager", "ClassManager",
        "ExploreManager", "ExploreUI", "MapSelectionManager", "DungeonManager", "Combat", "UseItem", "Roamer", "Fortress", "ForemanManager", "ExpeditionManager",
        "ResearchManager", "BlessingManager", "BlacksmithManager", "TooltipPopup", "Tavern", "OfflineProgress", "FactionManager", "ArtifactManager",
        "LibraryManager", "PurchaseManager", "SaveLoadPage", "SettingsManager", "AlchemyManager", "MarketplaceManager", "AchievementManager",
        "ApothecaryManager", "BazaarMgr", "GardenMgr", "Cartographer", "Inventory", "InventoryUI", "SaveGame", "LoadGame", "RandomGenerators",
        "SkillDatabase", "MapDatabase", "EnemyDatabase", "BuildingDatabase", "ItemDatabase", "DungeonEventDatabase", "ClassDatabase", "TalentDatabase",
        "ResearchDatabase", "BookDatabase", "ArtifactDatabase", "PurchaseDatabase",
    };

    // Arrays and lists of components: as many as the code indexes ("Type.field" = count; the line that needs it beside each)
    static readonly Dictionary<string, int> counts = new Dictionary<string, int> {
    };

    // Prefab fields: an inactive template carrying the components the code gets from its instances
    static readonly Dictionary<string, string[]> prefabs = new Dictionary<string, string[]> {
        { "GameManager.plotPanelPrefab", new[] { "PlotPanel" } },  // GameManager.GeneratePlotBox
        { "GameManager.popupBoxPrefab", new[] { "Fade" } },  // GameManager.PopUpBoxInitiation
        { "GameManager.hintBoxPrefab", new[] { "HintBox" } },  // GameManager.GenerateHintBox
    };

    // Containers searched with GetComponentsInChildren<T>(): "Type.field" = (slot type, count)
    static readonly Dictionary<string, (string type, int count)> slotContainers = new Dictionary<string, (string, int)> {
    };

    // Component fields the code assigns before it reads them (runtime state): null, as in the inspector
    static readonly HashSet<string> runtimeFields = new HashSet<string> {
    };

    static Dictionary<Type, Component> instances;
    static Assembly game;
    static Sprite placeholder;

    // setUp runs after the fields are wired and before any Awake (the start and the tests point the game at the time server there)
    public static GameManager Load(Action<GameManager> setUp = null)
    {
        game = typeof(MainScene).Assembly;
        instances = new Dictionary<Type, Component>();
        placeholder = Resources.Load<Sprite>("placeholder");
        GameObject root = new GameObject("Main Scene");
        root.SetActive(false);
        foreach (string name in sceneObjects)
        {
            GameObject obj = new GameObject(name);
            obj.transform.SetParent(root.transform, false);
            instances[game.GetType(name, true)] = obj.AddComponent(game.GetType(name, true));
        }
        foreach (Component component in instances.Values.ToList())
        {
            Wire(component, 0);
        }
        GameManager GM = (GameManager)instances[typeof(GameManager)];
        setUp?.Invoke(GM);
        root.SetActive(true);
        return GM;
    }

    public static Component Find(Type type)
    {
        return instances.TryGetValue(type, out Component component) ? component : (Component)UnityEngine.Object.FindObjectOfType(type);
    }

    static IEnumerable<FieldInfo> SerializedFields(Type type)
    {
        for (Type t = type; t != null && t.Assembly == game; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null))
                    continue;
                yield return f;
            }
        }
    }

    static void Wire(Component component, int depth)
    {
        foreach (FieldInfo f in SerializedFields(component.GetType()))
        {
            string key = f.DeclaringType.Name + "." + f.Name;
            object value = f.GetValue(component);
            if (runtimeFields.Contains(key))
                continue;
            if (prefabs.TryGetValue(key, out string[] parts))
            {
                GameObject prefab = GameObject.CreatePrefab(f.Name);
                foreach (string part in parts)
                {
                    Wire(prefab.AddComponent(game.GetType(part, true)), depth + 1);
                }
                f.SetValue(component, prefab);
                continue;
            }
            if (slotContainers.TryGetValue(key, out var slots))
            {
                GameObject container = Child(component, f.Name);
                for (int i = 0; i < slots.count; i++)
                {
                    Wire(Child(container.GetComponent<Transform>(), slots.type + " " + i).AddComponent(game.GetType(slots.type, true)), depth + 1);
                }
                f.SetValue(component, f.FieldType == typeof(GameObject) ? container : (object)container.GetComponent(f.FieldType) ?? container.transform);
                continue;
            }
            f.SetValue(component, Make(f.FieldType, value, component, f.Name, counts.TryGetValue(key, out int n) ? n : 0, depth));
        }
    }

    static object Make(Type type, object value, Component owner, string name, int count, int depth)
    {
        if (instances.TryGetValue(type, out Component single))
            return single;
        if (type == typeof(Sprite))
            return value ?? placeholder;
        if (type == typeof(GameObject))
            return depth > 3 ? null : Child(owner, name);
        if (typeof(Component).IsAssignableFrom(type))
        {
            if (depth > 3 || type.IsAbstract)
                return null;
            GameObject child = Child(owner, name);
            Component component = type == typeof(Transform) || type == typeof(RectTransform) ? child.transform : child.AddComponent(type);
            Wire(component, depth + 1);
            return component;
        }
        if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
        {
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            bool ofObjects = typeof(Component).IsAssignableFrom(element) || element == typeof(GameObject);
            if (value != null && (!ofObjects || ((IList)value).Count > 0))
                return value;
            IList list = type.IsArray ? Array.CreateInstance(element, ofObjects ? count : 0) : (IList)Activator.CreateInstance(type);
            for (int i = 0; ofObjects && i < count; i++)
            {
                object item = Make(element, null, owner, name + " " + i, 0, depth);
                if (type.IsArray) list[i] = item; else list.Add(item);
            }
            return list;
        }
        if (type.IsClass && type.Assembly == game && type.IsSerializable && depth < 10 && type.GetConstructor(Type.EmptyTypes) != null)
        {
            object data = value ?? Activator.CreateInstance(type);
            foreach (FieldInfo f in SerializedFields(type))
            {
                if (f.FieldType.IsClass && f.FieldType != typeof(string) && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(data, Make(f.FieldType, f.GetValue(data), owner, f.Name, 0, depth + 1));
            }
            return data;
        }
        return value;
    }

    static GameObject Child(Component owner, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(owner.transform, false);
        return child;
    }
}
