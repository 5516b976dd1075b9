/*
 * Negative codes stored in ResponseBean.ErrorCode when a POS exchange fails.
 */
namespace Commander.Enumes
{
    public enum ErrorCodes
    {
        ConnectionError = -201,
        SendDataError = -202,
        ResponseIsNull = -203,
        ResponseCanNotBeParsed = -204,
        RecievedDataIsNotSucceedButErrorCodeNotProvidedToo = -205
    }
}
