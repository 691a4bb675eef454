/*
 * Caches sprites per sheet path under Resources/Item so they can be fetched by name;
 * GetSpriteByName finds only sprites whose sheet was first passed to Load.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteSheetManager {
    private static Dictionary<string, Dictionary<string, Sprite>> spriteSheets = new Dictionary<string, Dictionary<string, Sprite>>();
		
	public static void Load(string path){
		string fullPath = "Item/" + path;
        if (!spriteSheets.ContainsKey(fullPath))
		{
			spriteSheets.Add(fullPath, new Dictionary<string, Sprite>());
		}
		
		Sprite[] loadedSprites = Resources.LoadAll<Sprite>(fullPath);
		
		foreach(Sprite sprite in loadedSprites)
		{
			// Reloading a sheet merges into the cache: a name already cached keeps its first
			// sprite.
			if (!spriteSheets[fullPath].ContainsKey(sprite.name))
			{
				spriteSheets[fullPath].Add(sprite.name, sprite);
			}
		}
		
		
	}
	
	
	public static Sprite GetSpriteByName(string path, string name)
	{
        string fullPath = "Item/" + path;
		
        if (spriteSheets.ContainsKey(fullPath) && spriteSheets[fullPath].ContainsKey(name))
		{
			return spriteSheets[fullPath][name];
		}
		
		// Also reached when the sheet is loaded but has no sprite of that name.
		return null;
	}
}
