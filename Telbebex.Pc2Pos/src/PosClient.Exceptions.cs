namespace Telbebex.Pc2Pos
{
}
