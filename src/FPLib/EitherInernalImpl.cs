/*
 * EitherLeft is the left-side case of Either. It stores one Left value, and every dispatch method
 * runs only the left-side callback. Right-side callbacks are never invoked and report false. The
 * constructor is internal, so instances come from Either.Left.
 */
using System;
namespace ZENLEVIO.Immutable
{
    public sealed class EitherLeft<Left, Right> : Either<Left, Right>
    {
        private Left data;
        internal EitherLeft(Left l)
        {
            data = l;
        }
        public override string ToString()
        {
            return string.Format("[Either<{0},{1}>: Left= {2}]", typeof(Left), typeof(Right), data.GenNullStrRep());
        }
        
        public override int GetHashCode()
        {
            // Null data hashes to 0. The hash ignores which side holds the value, and operator ==
            // still tells the two sides apart.
            return data != null? data.GetHashCode() : 0;
        }
        
        public override void either(Action<Left> leftF, Action<Right> rightF)
        {
            leftF(data);
        }
        public override bool isLeft()
        {
            return true;
        }
        public override bool doIfLeft<T>(Func<Left, T> leftF)
        {
            leftF(data);
            return true;
        }
        public override bool doIfLeft(Action<Left> leftF)
        {
            leftF(data);
            return true;

        }
        public override bool doIfRight<T>(Func<Right, T> rightF)
        {
            return false;
        }
        public override bool doIfRight(Action<Right> rightF)
        {
            return false;
        }
    }

}
