namespace UTEIS
{
    /// <summary>
    /// Holder of the program's shared enumerations, imported with "using static" by UteisLocalDB;
    /// none is in use now.
    /// </summary>
    public static class UteisEnum
    {
    }
}
