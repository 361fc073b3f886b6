/*
 * Either holds one of two values, Left or Right, and is built through the Either.Left and
 * Either.Right factories. Callers branch with either or with doIfLeft/doIfRight, whose bool result
 * reports whether their side matched. eitherT turns that callback style into a returned value.
 * Equals and == both end in operator ==.
 */
using System;
namespace ZENLEVIO
{
    public static class Either
    {
        public static Either<L,R> Left<L,R>(L left)
        {
            return new Immutable.EitherLeft<L,R>(left);
        }
        public static Either<L,R> Right<L,R>(R right)
        {
            return new Immutable.EitherRight<L,R>(right);
        }
    }
    public abstract class Either<Left, Right>: IEquatable<Either<Left, Right>> 
    {
        public abstract void either(Action<Left> leftF, Action<Right> rightF);
        public abstract bool isLeft();
        public abstract bool doIfLeft<T>(Func<Left, T> leftF);
        public abstract bool doIfLeft(Action<Left> leftF);
        public abstract bool doIfRight<T>(Func<Right, T> rightF);
        public abstract bool doIfRight(Action<Right> rightF);

        public override bool Equals(object obj)
        {
            var eith = obj as Either<Left, Right>;
            // The object casts keep these null checks as plain reference comparisons instead of
            // routing them through the overloaded operators.
            return (object)eith != null && this.Equals(eith);

        }
        public bool Equals(Either<Left, Right> other)
        {
            // This defers to operator ==, so Equals and == give the same answer.
            return (object)other != null && this == other;
        }

        /// <summary>
        /// Two nulls are equal, and a null never equals a non-null. A Left never equals a Right.
        /// Values on the same side are unwrapped by nesting the side callbacks and compared with
        /// Object.Equals. For example, Left(3) == Left(3) is true, Left(3) == Right(3) is false,
        /// and Left(null) == Left(null) is true.
        /// </summary>
        public static bool operator ==(Either<Left, Right> a, Either<Left, Right> b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            else if ((object)a != null && (object)b != null)
            {
                if (a.isLeft() && b.isLeft())
                {
                    bool isEquate = false;
                    a.doIfLeft((Left aLeft) =>
                    {
                        b.doIfLeft((Left bLeft) =>
                        {
                            isEquate = Object.Equals(aLeft, bLeft);
                        }
                        );
                    });
                    return isEquate;
                }
                else if (!a.isLeft() && !b.isLeft())
                {
                    bool isEquate = false;
                    a.doIfRight((Right aRight) =>
                    {
                        b.doIfRight((Right bRight) =>
                        {
                            isEquate = Object.Equals(aRight, bRight);
                        }
                        );
                    });
                    return isEquate;
                }
            }
            return false;
        }
        public static bool operator !=(Either<Left, Right> a, Either<Left, Right> b)
        {
            return !(a == b);
        }
    }
    public static class EitherExtesion
    {
        public static T eitherT<T,Left,Right>(this Either<Left, Right> eith, Func<Left, T> leftF, Func<Right, T> rightF)
        {
            T ret = default(T);
            eith.either((Left left) =>
            {
                ret = leftF(left);
            },
            (Right right) =>
            {
                ret = rightF(right);
            }
            );
            return ret;
        }
    }
}
