namespace EposServer
{
    /// <summary>
    /// Owner of RdlcResource.resx: the ten report templates, each a byte[] named after its file in
    /// ReportFile. NewServiceForm writes them out on every start.
    /// </summary>
    internal class RdlcResource
    {
    }
}
