/*
 * Wraps one user record, reached only through its data property.
 */
namespace Obsalin
{
    public class NlbuysellComUser
    {
        public NlbuysellComUserData data { get; set; }
    }
}
