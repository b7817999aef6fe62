// Stand-in for Unity's UnityEngine.Object: the base of everything the engine keeps. A destroyed
// object compares equal to null and is false, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = IsNull(a);
			bool bIsNull = IsNull(b);
			if (aIsNull || bIsNull)
			{
				return aIsNull && bIsNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			Host.building++;
			GameObject copy = Copy((GameObject)(Object)original, null, copies);
			Host.building--;
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Value is Component)
				{
					Remap(pair.Value, copies);
				}
			}
			Host.AwakeTree(copy);
			return (T)(Object)copy;
		}

		private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.Attach(parent);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components)
			{
				if (!(component is Transform))
				{
					Component clone = (Component)component.MemberwiseClone();
					clone.gameObject = copy;
					clone.awoken = clone.started = false;
					copy.components.Add(clone);
					copies[component] = clone;
				}
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		// points the references of a copied component that lead inside the original at the copy
		private static void Remap(Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(copy);
					Object target;
					if (value is Object && copies.TryGetValue((Object)value, out target))
					{
						field.SetValue(copy, target);
					}
					else if (value is Object[])
					{
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++)
						{
							Object element = (Object)array.GetValue(i);
							if (element != null && copies.TryGetValue(element, out target))
							{
								array.SetValue(target, i);
							}
						}
						field.SetValue(copy, array);
					}
				}
			}
		}

		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				Host.destroyQueue.Add(obj);
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in Host.objects)
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						if (type.IsInstanceOfType(component))
						{
							found.Add(component);
						}
					}
				}
			}
			return found.ToArray();
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keepOnLoad = true;
		}
	}
}
