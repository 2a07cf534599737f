/*
 * Tags each stored cloud value with its primitive type, backed by short.
 */
namespace CloudOnce.Internal
{
    public enum DataType : short
    {
        Bool = 0,
        Double,
        Float,
        Int,
        String,
        UInt,
        Long,
        Decimal
    }
}
