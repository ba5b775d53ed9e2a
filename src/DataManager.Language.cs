/*
 * Declares LanguageData, the id-to-text table that LoadLanguageSet fills and GetString reads.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{

    public Dictionary<int, string> LanguageData = new Dictionary<int, string>();

}
