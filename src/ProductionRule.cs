/// <summary>
/// Serializable rule holding a building type, the resource it outputs, and a rate.
/// </summary>
[System.Serializable]
public class ProductionRule {
    public ResourceType building;
    public ResourceType output;
    public float productionRate;
}
