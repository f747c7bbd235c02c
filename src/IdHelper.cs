/*
 * Holds one shared constant, Size, set to 1000.
 */
namespace Com.Welrivex.Db
{
    public static class IdHelper{
        public static readonly int Size = 1000;
    }
}
