// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite, tk2dSprite, tk2dTiledSprite, tk2dSlicedSprite, tk2dSpriteCollectionData): they hold which sprite would be drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	// Sprite ids are handed out by name, the same id for the same name.
	private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
	private static readonly List<string> s_Names = new List<string>();

	private int m_SpriteId = -1;

	public int spriteId
	{
		get { return m_SpriteId; }
		set { m_SpriteId = value; }
	}

	internal string spriteName
	{
		get { return m_SpriteId >= 0 && m_SpriteId < s_Names.Count ? s_Names[m_SpriteId] : string.Empty; }
	}

	public int GetSpriteIdByName(string name)
	{
		name = name ?? string.Empty;
		int id;
		if(!s_Ids.TryGetValue(name, out id))
		{
			id = s_Names.Count;
			s_Names.Add(name);
			s_Ids[name] = id;
		}
		return id;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
	public void SetSprite(string spriteName)
	{
		spriteId = GetSpriteIdByName(spriteName);
	}
}

public class tk2dTiledSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions { get; set; }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
