/// <summary>
/// One ActivityInfo row of the Activitys table (XMLA). No code reads its fields.
/// </summary>
public class UpActiveInfo
{
}
