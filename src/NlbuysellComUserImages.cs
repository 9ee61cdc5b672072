/*
 * Declares NlbuysellComUserImages as an empty class with no members.
 */
namespace Obsalin
{
    public class NlbuysellComUserImages
    {
    }
}
