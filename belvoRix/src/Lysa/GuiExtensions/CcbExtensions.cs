/*
 * Declares identical string-returning parameterless delegates, one in each namespace.
 */
namespace belvoRix.Lysa.GuiExtensions
{
    public delegate string ValueDelegate();

}

namespace belvoRix.Lysa.ViewController
{
    public delegate string ValueDelegate();
}
