/// <summary>
/// Serializable resource type and amount, built either empty for object initializers or with both
/// values given.
/// </summary>
[System.Serializable]
public class ResourceAmount {
    public ResourceType type;
    public float value;

    public ResourceAmount () { }

    public ResourceAmount (ResourceType type, float value) {
        this.type = type;
        this.value = value;
    }
}
