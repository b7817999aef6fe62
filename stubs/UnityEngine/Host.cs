// Stand-in for the Unity player itself: the part that the engine plays and that the project's host
// program drives. It loads scenes (built in code by the host's sceneBuilder, then awoken once the
// whole scene exists), runs one frame a call (Start, Update, coroutines and invokes, one physics
// step, the animators, LateUpdate, then the objects destroyed in the frame and a requested scene
// load), takes the player's touches, and pauses or quits the app.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int startFrame;
		}

		private class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public double time;
			public float repeatRate;
		}

		// builds the scene of that name, as Unity would load it from its scene file
		public static Action<string> sceneBuilder;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static int building;
		internal static int buildingAsset;
		internal static string pendingScene;

		private static readonly List<Routine> coroutines = new List<Routine>();
		private static readonly List<Invocation> invokes = new List<Invocation>();
		private static List<Touch> queuedTouches = new List<Touch>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static int frame;

		public static void LoadScene(string name)
		{
			building++;
			sceneBuilder(name);
			building--;
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.transform.parent == null)
				{
					AwakeTree(gameObject);
				}
			}
		}

		// what is built here is a prefab: an asset outside the scene, brought in by Instantiate
		public static GameObject Prefab(Func<GameObject> build)
		{
			buildingAsset++;
			try
			{
				return build();
			}
			finally
			{
				buildingAsset--;
			}
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.elapsed += Time.deltaTime;
			Input.touches = queuedTouches;
			queuedTouches = new List<Touch>();

			// a script enabled by another's Start starts in the same frame
			for (bool starting = true; starting; )
			{
				starting = false;
				foreach (Behaviour behaviour in Behaviours())
				{
					if (IsRunning(behaviour) && !behaviour.started)
					{
						behaviour.started = starting = true;
						Call(behaviour, "Start", null);
					}
				}
			}
			CallStarted("Update");
			foreach (Routine routine in coroutines.ToArray())
			{
				if (routine.startFrame != frame && (!routine.owner || !routine.owner.gameObject.activeInHierarchy || !Step(routine.routine)))
				{
					coroutines.Remove(routine);
				}
			}
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (!invocation.owner)
				{
					invokes.Remove(invocation);
				}
				else if (Time.elapsed >= invocation.time)
				{
					if (invocation.repeatRate > 0f)
					{
						invocation.time += invocation.repeatRate;
					}
					else
					{
						invokes.Remove(invocation);
					}
					Call(invocation.owner, invocation.methodName, null);
				}
			}
			Rigidbody2D.Step(Time.deltaTime);
			foreach (Animator animator in Behaviours().OfType<Animator>())
			{
				if (IsRunning(animator))
				{
					animator.Tick();
				}
			}
			CallStarted("LateUpdate");

			Input.touches = new List<Touch>();
			foreach (Object obj in destroyQueue.ToArray())
			{
				DestroyNow(obj);
			}
			destroyQueue.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject gameObject in objects.ToArray())
				{
					if (gameObject.transform.parent == null && !gameObject.keepOnLoad)
					{
						DestroyNow(gameObject);
					}
				}
				LoadScene(scene);
			}
		}

		// a touch at that screen position (in pixels), seen in the next frame
		public static void Touch(Vector2 position)
		{
			Touch touch = new Touch();
			touch.position = position;
			touch.phase = TouchPhase.Began;
			queuedTouches.Add(touch);
		}

		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
		}

		// the app ends: every object is gone and every static event of the game is unhooked, as when
		// its process ends, so that the next scene loaded starts the app anew
		public static void Quit()
		{
			Broadcast("OnApplicationQuit", null);
			foreach (GameObject gameObject in objects.ToArray())
			{
				DestroyNow(gameObject);
			}
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			queuedTouches.Clear();
			pendingScene = null;
			Time.elapsed = 0;
			Time.timeScale = 1f;
			Screen.width = 1136;
			Screen.height = 640;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Application.isEditor = false;
			AudioListener.volume = 1f;
			string stubs = typeof(Host).Assembly.GetName().Name;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.IsDynamic || (assembly != typeof(Host).Assembly && !assembly.GetReferencedAssemblies().Any(reference => reference.Name == stubs)))
				{
					continue;
				}
				foreach (Type type in assembly.GetTypes())
				{
					if (type == typeof(Host) || type.ContainsGenericParameters)
					{
						continue;
					}
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsInitOnly && !field.IsLiteral)
						{
							field.SetValue(null, null);
						}
					}
				}
			}
		}

		internal static void AwakeTree(GameObject gameObject)
		{
			if (building > 0 || gameObject.isAsset)
			{
				return;
			}
			foreach (Component component in gameObject.components.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					Awake(component);
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				AwakeTree(child.gameObject);
			}
		}

		internal static void Awake(Component component)
		{
			if (!component.awoken)
			{
				component.awoken = true;
				Call(component, "Awake", null);
			}
		}

		// as Unity's serializer does: a field of a serializable class is never null
		internal static void Serialize(Component component)
		{
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				if (type.IsClass && (type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
					&& type.GetConstructor(Type.EmptyTypes) != null && field.GetValue(component) == null)
				{
					field.SetValue(component, Activator.CreateInstance(type));
				}
			}
		}

		// calls a method by name, private ones too, as Unity sends its messages; what it throws is logged
		internal static object Call(Component component, string methodName, object value)
		{
			Type componentType = component.GetType();
			string key = componentType.FullName + "." + methodName + (value == null ? "()" : "(1)");
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = componentType; method == null && type != typeof(Component); type = type.BaseType)
				{
					MethodInfo[] declared = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
					method = declared.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (value == null ? 0 : 1))
						?? declared.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == 0);
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return null;
			}
			try
			{
				return method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Application.Log(LogType.Exception, e.InnerException);
				return null;
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine != null && Step(routine))
			{
				Routine running = new Routine();
				running.owner = owner;
				running.routine = routine;
				running.startFrame = frame;
				coroutines.Add(running);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			Invocation invocation = new Invocation();
			invocation.owner = owner;
			invocation.methodName = methodName;
			invocation.time = Time.elapsed + time;
			invocation.repeatRate = repeatRate;
			invokes.Add(invocation);
		}

		internal static IEnumerable<T> Running<T>() where T : Component
		{
			return objects.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.components.OfType<T>()).ToArray();
		}

		private static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Application.Log(LogType.Exception, e);
				return false;
			}
		}

		private static Behaviour[] Behaviours()
		{
			return objects.ToArray().SelectMany(gameObject => gameObject.components.OfType<Behaviour>().ToArray()).ToArray();
		}

		private static bool IsRunning(Behaviour behaviour)
		{
			return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		private static void CallStarted(string methodName)
		{
			foreach (Behaviour behaviour in Behaviours())
			{
				if (behaviour.started && IsRunning(behaviour))
				{
					Call(behaviour, methodName, null);
				}
			}
		}

		private static void Broadcast(string methodName, object value)
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					gameObject.SendMessage(methodName, value);
				}
			}
		}

		private static void DestroyNow(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				gameObject.transform.Attach(null);
				foreach (Component component in gameObject.components)
				{
					component.destroyed = true;
				}
				objects.Remove(gameObject);
			}
			else if (obj is Component)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			obj.destroyed = true;
		}
	}
}
