/*
 * Delegate type for a parameterless callback that returns a string.
 */
namespace belvoRix.GUI
{
    public delegate string ValueDelegate();
}
