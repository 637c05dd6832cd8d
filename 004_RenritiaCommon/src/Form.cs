/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace Renritia.Common
{
    public delegate void FormCloseHandler();
}
