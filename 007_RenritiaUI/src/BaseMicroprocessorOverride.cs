using Renritia.Common;

namespace Renritia.UI
{
    /// <summary>
    /// The override mode of one kind of controller: how the override sections are read and
    /// written, and how override mode is entered and left. The override screen works through it
    /// for the model of ModelNumber.
    /// </summary>
    public abstract class BaseMicroprocessorOverride
    {
        /// <summary>
        /// The model number whose section definitions are read.
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>
        /// Reads the section from the controller.
        /// </summary>
        public abstract ISection GetSectionInformation(Enumerations.SectionName secName);

        /// <summary>
        /// Writes the section to the controller.
        /// </summary>
        public abstract void SetSectionInformation(ISection secMicrOverride);

        /// <summary>
        /// Puts the controller in override mode; false when it was not.
        /// </summary>
        public abstract bool StartOverride();

        /// <summary>
        /// Takes the controller out of override mode.
        /// </summary>
        public abstract bool EndOverride();
    }
}
