/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Renritia.Document
{
    public class TextParser
    {

        public TextParser()
        {

        }
    }
}
