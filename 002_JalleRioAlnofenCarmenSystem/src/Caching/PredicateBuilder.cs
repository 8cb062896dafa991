using System;
using System.Linq;
using System.Linq.Expressions;

namespace JalleRio.Alnofen.CarmenSystem.Caching
{
    /// <summary>
    /// Joins selection conditions on the cached tracks and jingles into one predicate. The
    /// predicates run on lists in memory, so the joined condition may invoke the joined parts.
    /// </summary>
    public static class PredicateBuilder
    {
        /// <summary>
        /// The start of a chain of And: everything matches until a condition is added.
        /// </summary>
        public static Expression<Func<T, bool>> True<T>()
        {
            return item => true;
        }

        /// <summary>
        /// The start of a chain of Or: nothing matches until a condition is added.
        /// </summary>
        public static Expression<Func<T, bool>> False<T>()
        {
            return item => false;
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> pLeft, Expression<Func<T, bool>> pRight)
        {
            return Join(pLeft, pRight, Expression.AndAlso);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> pLeft, Expression<Func<T, bool>> pRight)
        {
            return Join(pLeft, pRight, Expression.OrElse);
        }

        private static Expression<Func<T, bool>> Join<T>(Expression<Func<T, bool>> pLeft, Expression<Func<T, bool>> pRight, Func<Expression, Expression, BinaryExpression> pJoin)
        {
            ParameterExpression item = pLeft.Parameters.Single();
            return Expression.Lambda<Func<T, bool>>(pJoin(pLeft.Body, Expression.Invoke(pRight, item)), item);
        }
    }

    /// <summary>
    /// A play hour and a position in its playlist; equal when both are equal, so that it can group
    /// the artists last played at the same place.
    /// </summary>
    public sealed class Hit<TPlayHour, TPosition>
    {
        public Hit(TPlayHour pPlayHour, TPosition pPosition)
        {
            PlayHour = pPlayHour;
            Position = pPosition;
        }

        public TPlayHour PlayHour { get; }
        public TPosition Position { get; }

        public override bool Equals(object obj)
        {
            return obj is Hit<TPlayHour, TPosition> other && Equals(PlayHour, other.PlayHour) && Equals(Position, other.Position);
        }

        public override int GetHashCode()
        {
            return ((PlayHour?.GetHashCode() ?? 0) * 397) ^ (Position?.GetHashCode() ?? 0);
        }
    }

    /// <summary>
    /// Where an artist was last played before a given place in the playlists.
    /// </summary>
    public sealed class LatestPositionHits<TLatestPosition, TArtistId>
    {
        public LatestPositionHits(TLatestPosition pLatestPosition, TArtistId pArtistId)
        {
            LatestPosition = pLatestPosition;
            ArtistId = pArtistId;
        }

        public TLatestPosition LatestPosition { get; }
        public TArtistId ArtistId { get; }
    }
}
