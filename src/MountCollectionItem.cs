using System.Collections.Generic;

/// <summary>
/// One mount collection group of the collection window (NetManager.MountCollectList), filled from
/// the collect-horse reply: its id, name and description text ids, the horses of the group with
/// whether each is collected, the group's state (0 and 1 not yet active, 2 activated) and its
/// bonus string, split on ';' into ActorGroup (each piece starts with an occupation mark).
/// </summary>
public class MountCollectionItem
{
    public int q_id { get; set; }
    public int q_name { get; set; }
    public int q_desc { get; set; }
    public string q_shuxing { get; set; }
    public int IsActivate { get; set; }
    public List<string> ActorGroup = new List<string>();
    public List<RewardSuccess> IdAndState = new List<RewardSuccess>();
}
