/*
 * Numbers the supported bank POS kinds from 1 to 12, with 0 meaning none is set.
 */
namespace Zennenex.POS.Model.Enums
{
    public enum BankPosType
    {
        None = 0, 
        AsanPardakht = 1,
        Pasargad = 2,
        CityBank = 3,
        BehPardakht = 4,
        Saman = 5,
        Keshavarzi = 6,
        Parsian = 7,
        EghtesadNovin = 8,
        MelliBank = 9,
        Saderat = 10,
        SamanLan = 11,
        IranKish = 12
    }
}
