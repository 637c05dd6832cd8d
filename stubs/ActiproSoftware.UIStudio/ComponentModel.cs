// Stand-in for ActiproSoftware.ComponentModel (UIStudio): the three-valued flag the main window
// sets on its tool windows. Written from the calls in 007_RenritiaUI only.
namespace ActiproSoftware.ComponentModel
{
    /// <summary>A flag that is either set, cleared, or left to its default.</summary>
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }
}
