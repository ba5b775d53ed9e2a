using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Container Class
/// </summary>
public class SubMeshHolder : ScriptableObject
{
    public Mesh[] meshs;
}

/// <summary>
/// Container Class
/// </summary>
public class StringHolder : ScriptableObject
{
    public string[] content;
}

/// <summary>
/// Container Class
/// </summary>
public class BoneHolder:ScriptableObject
{
    /// <summary>
    /// Maps a string key to an array of bone names; a Dictionary is not serialized by Unity, so it
    /// must be filled in at runtime.
    /// </summary>
    public Dictionary<string, string[]>
        bones;
}

[System.Serializable]
public class CharacterElement
{
    public string meshName;
    public string[] bones;
}

/// <summary>
/// Container Class
/// </summary>
public class CharacterElementHolder:ScriptableObject
{
    public List<CharacterElement> content;
}

public class CharacterManager
{
   

}
