namespace Zennenex.POS.PrintController
{
    /// <summary>Fixed FACTURE_OUTPUT ids: output 1 is the saloon itself (no table or pager).</summary>
    public enum eOutputKind
    {
        Saloon = 1
    }
}
