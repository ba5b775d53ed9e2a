public partial class DataManager : UnitySingleton<DataManager>, IManager
{

}
