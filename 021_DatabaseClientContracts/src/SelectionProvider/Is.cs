/*
 * Comparison operators that a Where condition can apply to its value.
 */
namespace DatabaseClient.Contracts.SelectionProvider
{
    public enum Is
    {
        GreaterThen,
        LessThen,
        EqualTo,
        NotEqualTo,
        GreaterOrEqualTo,
        LessOrEqualTo,
        Like
    }
}
