namespace EposServer.Common
{
    /// <summary>
    ///     OrderDetailBundle.PartPrintSeparate: how the chosen items of a part are printed
    /// </summary>
    public enum CmdNumbers
    {
        FirstOptionDisplay = 0,
        AllOptionDisplay = 1,
        SpecifyDisplay = 2
    }
}
