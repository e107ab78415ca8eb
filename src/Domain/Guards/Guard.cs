/*
 * Throws argument exceptions when an input breaks a rule, and is reached through the single shared
 * instance Guard.Against. CallerArgumentExpression fills parameterName with the caller's argument
 * text, so Guard.Against.Null(price) reports "price" without the caller naming it.
 */
using System.Runtime.CompilerServices;

namespace LANBERO.Domain.Guards
{
    public class Guard
    {
        private Guard() { }

        public static Guard Against { get; } = new();

        public void Null(object input, [CallerArgumentExpression(nameof(input))] string parameterName = null)
        {
            if (input == null)
                throw new ArgumentNullException(parameterName);
        }

        public void NullOrEmpty(string input, [CallerArgumentExpression(nameof(input))] string parameterName = null)
        {
            if (string.IsNullOrEmpty(input))
                throw new ArgumentException("Value cannot be null or empty.", parameterName);
        }

        /// <summary>
        /// Only strictly smaller inputs throw: with limit 10, an input of 9 throws and an input of
        /// 10 passes.
        /// </summary>
        public void LessThan<T>(T input, T limit, [CallerArgumentExpression(nameof(input))] string parameterName = null) where T : IComparable<T>
        {
            if (input.CompareTo(limit) < 0)
                throw new ArgumentOutOfRangeException(parameterName, input, $"Value cannot be less than {limit}.");
        }

        /// <summary>
        /// General check for rules the other methods don't cover; the predicate receives the input
        /// itself.
        /// </summary>
        public void Must<T>(T input, Func<T, bool> predicate, [CallerArgumentExpression(nameof(input))] string parameterName = null)
        {
            if (!predicate(input))
                throw new ArgumentException("Value does not meet the required condition.", parameterName);
        }
    }
}
