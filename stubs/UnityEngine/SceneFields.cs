// Stand-in for the engine's serialization of a saved scene: the inspector fields that the scene
// builder left empty are filled the way a saved scene holds them, and Instantiate copies them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class SceneFields
	{
		private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags))
					if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						yield return f;
		}

		/// <summary>
		/// A GameObject field gets a child named after the field; a component field of a type the
		/// game keeps one of gets the instance the builder placed in the same space, any other
		/// component field a child holding one;
		/// plain serializable values, strings, arrays and lists are never null.
		/// </summary>
		internal static void Fill(List<GameObject> scene, List<GameObject> prefabs)
		{
			List<Component> placedScene = scene.SelectMany(g => g.components).ToList();
			List<Component> placedPrefabs = prefabs.SelectMany(g => g.components).ToList();
			Queue<Component> work = new Queue<Component>(placedScene.Concat(placedPrefabs));
			while (work.Count > 0)
			{
				Component c = work.Dequeue();
				if (c is Transform) continue;
				Transform root = c.transform.root;
				IEnumerable<Component> space = root.gameObject.isPrefab ? placedPrefabs.Where(p => p.transform.root == root) : placedScene;
				foreach (FieldInfo f in Serialized(c.GetType()))
				{
					if (f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(GameObject))
					{
						f.SetValue(c, Child(c, f.Name));
					}
					else if (typeof(Component).IsAssignableFrom(ft))
					{
						List<Component> found = IsSingleton(ft) ? space.Where(ft.IsInstanceOfType).Take(2).ToList() : new List<Component>();
						if (found.Count == 1) { f.SetValue(c, found[0]); continue; }
						if (ft.IsAbstract) continue;
						Component added = Child(c, f.Name).AddComponent(ft);
						f.SetValue(c, added);
						work.Enqueue(added);
					}
					else f.SetValue(c, PlainValue(ft, 0));
				}
			}
		}

		/// <summary>A type the game keeps one of (it has a static field of its own type), such as a controller.</summary>
		private static bool IsSingleton(Type type)
		{
			return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Any(f => f.FieldType == type);
		}

		private static GameObject Child(Component owner, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(owner.transform);
			if (owner.transform.root.gameObject.isPrefab) EngineLoop.MoveToPrefab(child);
			return child;
		}

		private static object PlainValue(Type ft, int depth)
		{
			if (ft == typeof(string)) return string.Empty;
			if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
			if (depth > 4 || !ft.IsClass || !ft.IsSerializable || typeof(Object).IsAssignableFrom(ft) || ft.GetConstructor(Type.EmptyTypes) == null) return null;
			object value = Activator.CreateInstance(ft);
			foreach (FieldInfo f in Serialized(ft))
				if (f.GetValue(value) == null) f.SetValue(value, PlainValue(f.FieldType, depth + 1));
			return value;
		}

		/// <summary>Copies a component's fields onto its clone, pointing references into the copy.</summary>
		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags))
					if (!f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a && (a.GetType().GetElementType().IsSubclassOf(typeof(Object)) || IsPlain(a.GetType().GetElementType())))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map, depth + 1));
				return copy;
			}
			if (value != null && depth < 4 && IsPlain(value.GetType()))
			{
				object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
				foreach (FieldInfo f in Serialized(value.GetType())) f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}

		private static bool IsPlain(Type t) { return t.IsClass && t.IsSerializable && t != typeof(string) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsArray; }
	}
}
