/*
 * A serializable record that pairs a shader property name with a markAsNormal flag.
 */
using UnityEngine;

[System.Serializable]
public class ShaderProperties
{
	public bool markAsNormal = false;
	public string propertyName;
	
	public ShaderProperties(bool normal, string name)
	{
		markAsNormal = normal;
		propertyName = name;
	}
}
