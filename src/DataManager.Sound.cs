using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{

}
