/*
 * Declares a parameterless void delegate type that is visible only inside this assembly.
 */
namespace EposServer
{
    internal delegate void FormDelegate();
}
