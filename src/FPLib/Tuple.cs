/*
 * An immutable pair with readonly fields, plus a factory that builds only pairs whose first item
 * is an Action.
 */
using System;
namespace ZENLEVIO
{
    public static class Tuple
    {
        public static Tuple<Action, T2> Create<T2>(Action p1, T2 p2)
        {
            return new Tuple<Action, T2>(p1, p2);
        }
    }
    public sealed class Tuple<T1, T2>
    {
        public readonly T1 p1;
        public readonly T2 p2;
        public Tuple(T1 a, T2 b)
        {
            p1 = a;
            p2 = b;
        }
    }
}
