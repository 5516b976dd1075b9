/*
 * Card media kinds, with explicit values 2 and 4.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    public enum MediaType
    {
        Magnet = 2 , 
        Smart =4
    }
}
