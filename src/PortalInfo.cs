/// <summary>
/// Portal link: own index, target map ID and target portal index.
/// </summary>
public struct PortalInfo
{
    public int index;
    public int ToMapID;
    public int ToPortalIndex;
}
