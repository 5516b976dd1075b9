/*
 * Declares an empty public class with no members.
 */
namespace Garnono.Common
{
    public class Class1
    {
    }
}
