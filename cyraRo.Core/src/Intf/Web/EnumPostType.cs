/*
 * Post kinds take distinct single-bit values 1, 2 and 4.
 */
namespace cyraRo.Intf.Web
{
    public enum EnumPostType
    {
        Create = 1, Update = 2, Delete = 4
    }
}
