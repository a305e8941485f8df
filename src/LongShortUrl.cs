/*
 * Holds a long URL and its short form as two public fields, both empty by default.
 */
namespace ClientCommonDLL
{
    public class LongShortUrl
    {
        public string long_url = "";

        public string short_url = "";

    }
}
