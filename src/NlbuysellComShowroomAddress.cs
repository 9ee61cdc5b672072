/*
 * Declares NlbuysellComShowroomAddress as an empty class with no members.
 */
namespace Obsalin
{
    public class NlbuysellComShowroomAddress
    {
    }
}
