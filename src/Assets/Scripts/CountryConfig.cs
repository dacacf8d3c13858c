/*
 * Defines a ScriptableObject asset, made from the Game/Countries menu, that holds one country's
 * display sprites, name and starting figures. Reset fills both starting lists with one default
 * entry per resource type.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu (fileName = "CountryName_", menuName = "Game/Countries")]
public class CountryConfig : ScriptableObject {
    public Sprite countryNameSprite;
    public Sprite countryMask;

    public string countryName;
    public int population;
    public float startingWealth;
    public float stratingDiplomacy;

    public List<ResourceAmount> startingBuildings = new List<ResourceAmount> ();

    public List<ResourceAmount> startingResources = new List<ResourceAmount> ();

    /// <summary>
    /// Unity calls Reset in the editor when the asset is created or reset from the inspector. It
    /// replaces both lists and discards any entries already there.
    /// </summary>
    private void Reset () {
        startingBuildings = new List<ResourceAmount> {
            new ResourceAmount { type = ResourceType.Food, value = 10 },
            new ResourceAmount { type = ResourceType.Wood, value = 10 },
            new ResourceAmount { type = ResourceType.Ore, value = 10 },
            new ResourceAmount { type = ResourceType.Good, value = 10 }
        };
        startingResources = new List<ResourceAmount> {
            new ResourceAmount { type = ResourceType.Food, value = 500 },
            new ResourceAmount { type = ResourceType.Wood, value = 500 },
            new ResourceAmount { type = ResourceType.Ore, value = 500 },
            new ResourceAmount { type = ResourceType.Good, value = 500 }
        };
    }
}
