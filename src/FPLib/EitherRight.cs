/*
 * The right-hand case of an Either: it holds one Right value and answers every query as the right
 * branch. Left-side callbacks are never invoked and those calls return false, while right-side
 * callbacks run on the stored value and return true. The generic doIfRight throws away the
 * callback's result.
 */
using System;
namespace ZENLEVIO.Immutable
{
    public sealed class EitherRight<Left, Right> : Either<Left, Right>
    {
        private Right data;
        /// <summary>
        /// The constructor is internal, so instances come only from code in the same assembly.
        /// </summary>
        internal EitherRight(Right r)
        {
            data = r;
        }
        public override string ToString()
        {
            return string.Format("[Either<{0},{1}>: Right= {2}]", typeof(Left), typeof(Right), data.GenNullStrRep());
        }

        public override int GetHashCode()
        {
            // A null value hashes to 0.
            return data != null? data.GetHashCode() : 0;
        }

        public override void either(Action<Left> leftF, Action<Right> rightF)
        {
            rightF(data);
        }
        public override bool isLeft()
        {
            return false;
        }
        public override bool doIfLeft<T>(Func<Left, T> leftF)
        {
            return false;
        }
        public override bool doIfLeft(Action<Left> leftF)
        {
            return false;
        }
        public override bool doIfRight<T>(Func<Right, T> rightF)
        {
            rightF(data);
            return true;
        }
        public override bool doIfRight(Action<Right> rightF)
        {
            rightF(data);
            return true;
        }
    }

}
