/*
 * Declares an internal class holding only an empty parameterless constructor.
 */
namespace EvdaRio
{
    class FontComparer
    {
        public
          FontComparer()
        {
        }
    }
}
