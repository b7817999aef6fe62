using System;

// names the prefab in Resources that a GameEngineSingleton is made from (the type's name when empty)
[AttributeUsage(AttributeTargets.Class)]
public class PrefabAttribute : Attribute
{
	public string name;

	public PrefabAttribute()
	{
	}

	public PrefabAttribute(string name)
	{
		this.name = name;
	}
}
