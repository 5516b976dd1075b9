/*
 * Account mode flag; OneAccount is 2 and MultiAccount is 1.
 */
namespace PcPosDll
{
    public enum AcountType
    {
        OneAccount = 2,
        MultiAccount = 1
    }
}
