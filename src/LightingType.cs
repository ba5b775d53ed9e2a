/// <summary>
/// Kinds of equipment glow (LightingEffect.tyep). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum LightingType
{
    LIGHTING_STONE = 1,
}
