/// <summary>
/// Function ids of the forge tabs for DataManager.FunctionCanUse, the ones UI_Forging checks.
/// </summary>
public static class FunctionOpen
{
    public static class FunctionType
    {
        public const int Strengthen = 2;
        public const int Refine = 3;
        public const int Inlay = 4;
        public const int Compose = 5;
    }
}
