namespace Zennenex.POS.Model.Enums
{
    public enum BankPosType
    {
        /// <summary>
        /// None is 0, so an unset value means no terminal.
        /// </summary>
        None = 0, 
        AsanPardakht = 1,
        Pasargad = 2,
        CityBank = 3
    }
}
