namespace PcPos.Properties
{
    /// <summary>
    /// Reads the strings of Resources.resx (input errors, and terminal texts looked up as
    /// "SwitchCode_" or "PosCode_" plus a response code).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new System.Resources.ResourceManager("PcPos.Properties.Resources", typeof(Resources).Assembly));
    }
}
