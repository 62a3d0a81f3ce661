namespace ServiceDesktop.MainWorkbench.Interface.BusinessEntities
{
    /// <summary>
    /// The service administrator of an enterprise, as the status bar names them.
    /// </summary>
    public class AdminInfo
    {
        public string Name { get; set; }
    }
}
