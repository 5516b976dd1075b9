/*
 * Delegate types for parameterless, one- and two-argument callbacks, plus a void one.
 */
namespace PcPosDll
{
    public delegate T Func<T>();

    public delegate TResult Func<in T, out TResult>(T arg);

    public delegate void Action();

    public delegate TResult Func<in T1, in T2, out TResult>(T1 arg1, T2 arg2);
}
