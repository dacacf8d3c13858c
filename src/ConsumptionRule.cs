/// <summary>
/// Serializable pairing of a resource with a per-population consumption amount.
/// </summary>
[System.Serializable]
public class ConsumptionRule {
    public ResourceType resource;
    public float perPopulation;
}
