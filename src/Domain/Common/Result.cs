/*
 * Holds a value or an error message. Success means Error is null, and reading Value on a failure
 * throws InvalidOperationException carrying the message, so check IsSuccess first.
 */
namespace LANBERO.Domain.Common
{
    public class Result<T>
    {
        private readonly T _value;

        private Result(T value, string error)
        {
            _value = value;
            Error = error;
        }

        public string Error { get; private set; }
        public bool IsSuccess => Error == null;
        public T Value => IsSuccess ? _value : throw new InvalidOperationException(Error);

        public static Result<T> Success(T value) => new(value, null);

        public static Result<T> Failure(string error) => new(default, error);
    }
}
