/*
 * An optional value, with factory helpers and an extension that turns an Either into one. Create
 * marks a value present only when it isn't null, so Create(null) acts like Nothing, while a
 * non-nullable value type is always present. maybe runs exactly one of its two callbacks, and
 * toMaybe maps a left to Nothing and passes a right through Create.
 */
using System;
using ZENLEVIO;
namespace ZENLEVIO
{
    public static class Maybe
    {
        public static Maybe<T> Nothing<T>()
        {
            return new Maybe<T>(default(T), false);
        }
        public static Maybe<T> Create<T>(T data)
        {
            return new Maybe<T>(data, data != null);
        }
    }
    public sealed class Maybe<T>
    {
        private T data;
        private bool isJust;
        internal Maybe(T d, bool just)
        {
            data = d;
            isJust = just;
        }
        public void maybe(Action<T> justF, Action nothingF)
        {
            if (isJust)
                justF(data);
            else
                nothingF();
        }
        public void doIfNothing(Action nothingF)
        {
            if (!isJust)
                nothingF();
        }
    }
}
public static class EitherMaybeExtension
{
    public static Maybe<Right> toMaybe<Left, Right>(this Either<Left, Right> eith)
    {
        return eith.eitherT((Left left) => Maybe.Nothing<Right>(), (Right right) => Maybe.Create(right));
    }
}
