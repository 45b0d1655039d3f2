namespace Jalterex.Mapping
{
    public delegate void OperationProgressHandler(object sender, OperationProgressEventArgs e);
}
