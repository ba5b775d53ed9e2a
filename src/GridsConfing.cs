/// <summary>
/// The packetdepot table split by DataManager.LoadPacketDepot into backpack and storage grids, each
/// list in table order.
/// </summary>
public class GridsConfing
{
    public q_GridsConfing packetgrids = new q_GridsConfing();

    public q_GridsConfing depotgrids = new q_GridsConfing();
}
