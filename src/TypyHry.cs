/*
 * The four level kinds; Sceny builds one game scene per kind.
 */
namespace TypyHry
{
    public enum Typ
    {
        classic,
        challenge,
        reversed,
        darkness
    }
}
